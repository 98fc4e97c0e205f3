/*
 * Defines a map of DeviceRule objects keyed by each rule's Name, using a case-insensitive
 * invariant-culture comparer by default. ManufactureInstance builds and resets the map and
 * attaches a fresh AomArray of rules as its ArrayView. The key is read and written through the
 * rule's Name property, new elements come from DeviceRule.ManufactureInstance, and NextKey
 * supplies default names from NamingServicePattern.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;

namespace Eltator.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.DeviceRuleDictionary")]
	public class DeviceRuleDictionary : AomMap<string, DeviceRule>
	{
		//Static Class Properties
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.DeviceRuleDictionary";

		public static string NamingServicePattern = "Device Rule (*)";

		protected ulong NamingServiceCounter;

		#region Constructor & Shutdown
		protected DeviceRuleDictionary()
		{		
			this.SetKey("Name");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((DeviceRule)o).Name = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			// Name's value is the map key, so under the default comparer two rules whose names
			// differ only in case collide.
			return ((DeviceRule)o).Name;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return DeviceRule.ManufactureInstance();
		}

		public DeviceRuleDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			this.SetKey("Name");
		}
		#endregion

		#region Manufacture Instance
		public static DeviceRuleDictionary ManufactureInstance()
		{
			DeviceRuleDictionary newObj = null;
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// The subclass must supply a public static ManufactureInstance that accepts the
				// single false argument passed here.
				newObj = subClassType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod, null, null, new object[] { false }) as DeviceRuleDictionary;
			}
			else
			{
				newObj = new DeviceRuleDictionary(System.StringComparer.InvariantCultureIgnoreCase);
			}
		
			if (newObj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DeviceRuleDictionary");
			}
			
			newObj.Reset();

			// The array view is created on each call, so every new dictionary gets its own.
			AomArray<DeviceRule> newObj_array = AomArray<DeviceRule>.ManufactureInstance(true);
			newObj.ArrayView = newObj_array;

			return newObj;
		}
		#endregion		
		
		#region Properties
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.DeviceRuleDictionary";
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
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = (ulong)1;
		}
		protected override string NextKey()
		{
			string newKey = NamingServicePattern;
			// With the counter at 3 and Device Rule (3) free, that name is returned and the
			// counter becomes 4. While a candidate is taken, AomMapNamingServiceString.Next
			// supplies another one and the counter advances once per collision, plus once more at
			// the end.
			newKey = newKey.Replace("*", NamingServiceCounter.ToString());

			while (m_collection.ContainsKey(newKey))
			{
				newKey = AomMapNamingServiceString.Next(newKey, NamingServicePattern);
				NamingServiceCounter++;
			}

			NamingServiceCounter++;
			return newKey;
		}
		#endregion

		#region Override Methods
		public override string ToString()
		{
			return Xml;
		}
		#endregion
	}
}
