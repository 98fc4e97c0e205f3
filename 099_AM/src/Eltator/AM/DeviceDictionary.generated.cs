/*
 * Defines a map of Device objects keyed by each device's Host string. ManufactureInstance builds
 * the map, by default with a case-insensitive invariant-culture comparer, resets it, and attaches
 * a fresh AomArray as its ArrayView. The overrides connect the base map to Device: the key is read
 * and written through Host, and new elements come from Device.ManufactureInstance. NextKey
 * produces unused keys from NamingServicePattern and a running counter.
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
	[AomXmlClass(FullyQualifiedName = "AM.DeviceDictionary")]
	public class DeviceDictionary : AomMap<string, Device>
	{
		//Static Class Properties
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.DeviceDictionary";

		public static string NamingServicePattern = "New Item (*)";

		protected ulong NamingServiceCounter;

		#region Constructor & Shutdown
		protected DeviceDictionary()
		{		
			// SetKeyProperty writes the key through the Host setter, so that setter's change
			// events and transaction also run.
			this.SetKey("Host");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((Device)o).Host = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((Device)o).Host;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return Device.ManufactureInstance();
		}

		public DeviceDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			this.SetKey("Host");
		}
		#endregion

		#region Manufacture Instance
		public static DeviceDictionary ManufactureInstance()
		{
			DeviceDictionary newObj = null;
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// Unlike Device, this passes one argument, false, so the subclass's static
				// ManufactureInstance must accept it.
				newObj = subClassType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod, null, null, new object[] { false }) as DeviceDictionary;
			}
			else
			{
				// With this comparer, hosts that differ only in letter case, such as PC1 and pc1,
				// are the same key.
				newObj = new DeviceDictionary(System.StringComparer.InvariantCultureIgnoreCase);
			}
		
			if (newObj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DeviceDictionary");
			}
			
			newObj.Reset();

			AomArray<Device> newObj_array = AomArray<Device>.ManufactureInstance(true);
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
				return "AM.DeviceDictionary";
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
			// After ResetNamingServiceCounter the counter is 1, which gives New Item (1). If that
			// key is free, the counter moves to 2 and the key is returned. Each taken candidate is
			// replaced by AomMapNamingServiceString.Next and advances the counter once more.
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
