/*
 * Holds ApplicationGroup objects in a map keyed by each group's Path. ManufactureInstance creates
 * the map through a configured subclass or with case-insensitive keys, then resets it and gives it
 * an array view. Elements the map creates itself come from ApplicationGroup.ManufactureInstance,
 * and items added without a key get names from the "New Group (*)" pattern.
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
	[AomXmlClassAttribute(FullyQualifiedName="AM.ApplicationGroupDictionary")]
	[Serializable]
	public class ApplicationGroupDictionary : AomMap<string, ApplicationGroup >
	{
		public static Assembly		SubClassAssembly;
		public static string		SubClassName = null;
		protected ApplicationGroupDictionary()
		{
			// SetKeyProperty and GetKeyProperty below write and read Path, the property named
			// here, on each element.
			base.SetKey("Path");
		}

		protected override void SetKeyProperty(AomObjectBase o,object value)
		{
			((ApplicationGroup)o).Path = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((ApplicationGroup)o).Path;
		}

		static public ApplicationGroupDictionary ManufactureInstance()
		{
			ApplicationGroupDictionary o = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				o = subClassType.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					new object[] { false }) as ApplicationGroupDictionary;
			}
			else
			{
				// Paths that differ only in letter case land on the same key.
				o = new ApplicationGroupDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if (null == o)
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupDictionary");

			o.Reset();


			AomArray<ApplicationGroup> arr = AomArray< ApplicationGroup >.ManufactureInstance(true );
			o.ArrayView = arr;

			return o;
		}

		public new static string AomStaticSchemaClassName = "AM.ApplicationGroupDictionary";
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get {
			return "AM.ApplicationGroupDictionary";
		} }
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get {
			return AMSchema.Definition;
		} }


		// Automatic naming pattern used when items are added without specifying a key
		public new static string NamingServicePattern = "New Group (*)";

		protected ulong NamingServiceCounter = 0;

		// Reset the naming counter used for this map	
		protected override void ResetNamingServiceCounter()	
		{
			// Starting at 1 makes the first generated key "New Group (1)".
			NamingServiceCounter = 1;
		}

		// Provides the next key available	
		protected override string NextKey()
		{
			string key = NamingServicePattern; 

			key = key.Replace("*", NamingServiceCounter.ToString());

			// If "New Group (1)" is taken, the next candidate from AomMapNamingServiceString.Next
			// is tried and the counter grows each time, until a free key turns up.
			while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next(key, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return key;
		}
		public override string ToString() 
		{
			return Xml;
		}

		// Returns an instance of AM.ApplicationGroup
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Groups made here go through ApplicationGroup's own factory, so any subclass
			// configured there is used and each group is reset before it is returned.
			return ApplicationGroup.ManufactureInstance();
		}

		/// <summary>
		/// Unlike the protected constructor, this one lets the caller choose how keys are compared;
		/// both set Path as the key.
		/// </summary>
		public ApplicationGroupDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			base.SetKey("Path");
		}
	}
}
