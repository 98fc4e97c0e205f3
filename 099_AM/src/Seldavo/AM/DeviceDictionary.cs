/*
 * Keyed collection of Device objects in which each entry's key is its Host value, by default
 * compared case-insensitively with the invariant culture. The base map reads and writes keys
 * through GetKeyProperty and SetKeyProperty and creates elements through
 * ManufactureElementInstance. ManufactureInstance builds the dictionary or a configured subclass,
 * resets it and attaches an array view. When the map needs a fresh key, NextKey fills the "*" in
 * NamingServicePattern from a counter and steps past names already in use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Seldavo.AM
{
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.DeviceDictionary")]
    public class DeviceDictionary : AomMap<string,Device>
    {
        //Set these fields if you wish to override the default creation of the object
        //with a subclass.
        public static Assembly SubClassAssembly;
        /// <summary>
        /// Both this and SubClassAssembly must be set, with a non-empty name, for
        /// ManufactureInstance to build the subclass.
        /// </summary>
        public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.DeviceDictionary";
        /// <summary>
        /// The "*" is replaced by the counter, so with the counter at 1 the first candidate is "New
        /// Item (1)".
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";
		/// <summary>
		/// Starts at 1 after ResetNamingServiceCounter and rises at least once per key handed out
		/// by NextKey.
		/// </summary>
		protected ulong NamingServiceCounter;

		/// <summary>
		/// Setting a key goes through Device.Host, so it raises that property's change events and
		/// transaction calls.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value) 
		{
			((Device)o).Host = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o) 
		{
			return ((Device)o).Host;
		}

		/// <summary>
		/// New elements use Device.ManufactureInstance, so the subclass settings on Device also
		/// apply here.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return Device.ManufactureInstance();
		}

		/// <summary>
		/// SetKey("Host") binds the map key to Device.Host; the comparer decides which host strings
		/// count as the same key.
		/// </summary>
		public DeviceDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("Host");
		}

		#region Manufacturing
        protected DeviceDictionary()
		{
			SetKey("Host");
		}
		
        /// <summary>
        /// Unlike Device, the subclass factory is invoked with a single false argument, so a
        /// subclass must expose a static ManufactureInstance taking one bool.
        /// </summary>
        public static DeviceDictionary ManufactureInstance()
		{
			DeviceDictionary instance = null;
			
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod , null, null, new object[]{false} ) as DeviceDictionary;
			}
			else
			{
				// Default instances compare hosts with InvariantCultureIgnoreCase, so "HostA" and
				// "hosta" are one key.
				instance = new DeviceDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DeviceDictionary");
			}
           
			instance.Reset();
			// The array view is attached after Reset, so the instance is returned with it in
			// place.
			var arrayView = ValroTro.Aom.Generic.AomArray<Device>.ManufactureInstance(true);
			instance.ArrayView = arrayView;
            
			return instance;
		}
		#endregion

		[System.ComponentModel.Category ("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get 
			{
				return "AM.DeviceDictionary";
			}
		}
		[System.ComponentModel.Category ("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get 
			{
				return AMSchema.Definition;
			}
		}

		#region Naming service
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		/// <summary>
		/// Builds a candidate from the pattern and, while that name is taken, asks
		/// AomMapNamingServiceString.Next for another and advances the counter. Example: counter 1
		/// and no "New Item (1)" yields that name and leaves the counter at 2.
		/// </summary>
		protected override string  NextKey ()
		{			
			string name = NamingServicePattern;
			name = name.Replace("*",NamingServiceCounter.ToString());					
			while (m_collection.ContainsKey(name))
			{
				name =  AomMapNamingServiceString. Next(name, NamingServicePattern);
				NamingServiceCounter++;
			}
			// Advanced once more after a free name is found, so the next call starts past the
			// counter value just used.
			NamingServiceCounter++;
			return name;
		}
		#endregion

		public override string ToString()
		{
			return Xml;
		}
	}
}
