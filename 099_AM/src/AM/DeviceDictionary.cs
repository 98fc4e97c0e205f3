/*
 * Holds Device objects keyed by each device's Host value; when built through ManufactureInstance,
 * key comparison ignores case. The base map reads and writes keys through GetKeyProperty and
 * SetKeyProperty, and creates new elements with Device.ManufactureInstance. It asks NextKey for
 * generated keys built from the pattern "New Item (*)", using a counter that
 * ResetNamingServiceCounter sets back to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;

namespace AM {
    /// <summary>
    /// Aom 'DeviceDictionary' class definition.
    /// </summary>
    [AomXmlClass(FullyQualifiedName="AM.DeviceDictionary")]
    [Serializable]
    public class DeviceDictionary : AomMap<String, Device> {
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        public static string AomStaticSchemaClassName = "AM.DeviceDictionary";
        public static string NamingServicePattern = "New Item (*)";
        protected UInt64 NamingServiceCounter;
        protected DeviceDictionary() {
            // Declares Host as the key property, so a key and its element's Host are read and
            // written through the two overrides below.
            SetKey("Host");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value) {
			((Device)o).Host = (System.String)value;
		}

		protected override object GetKeyProperty(AomObjectBase o) {
			return ((Device)o).Host;
		}

		protected override AomObjectBase ManufactureElementInstance() {
			return Device.ManufactureInstance();
		}

        public DeviceDictionary(IEqualityComparer<String> theComparer): base(theComparer) {
            SetKey("Host");
		}

        public static DeviceDictionary ManufactureInstance() {
            DeviceDictionary r = null;
            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                Type t = SubClassAssembly.GetType(SubClassName);
                
                // Unlike the Device factory, the subclass factory here is invoked with a single
                // false argument.
                r = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false}) as DeviceDictionary;
            }
            else {
                // Uses a case-insensitive invariant comparer, so "HostA" and "hosta" count as the
                // same key.
                r = new DeviceDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if(r == null) {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class DeviceDictionary");
            }

            r.Reset();

            // An array view is attached only after Reset has run on the map.
            AomArray<Device> arrayView = AomArray<Device>.ManufactureInstance(true);
            r.ArrayView = arrayView;

            return r;
        }

		#region AOM SCHEMA PROPERTIES

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "AM.DeviceDictionary";
			}
		}


		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get {
				return AMSchema.Definition;
			}
		}


		#endregion


		#region NAMING SERVICE

        protected override void ResetNamingServiceCounter() { NamingServiceCounter = 1; }
        protected override String NextKey() {
            string key = NamingServicePattern;
            // For example, with the counter at 1 and no "New Item (1)" present, that key is
            // returned and the counter becomes 2. If the key is taken,
            // AomMapNamingServiceString.Next supplies the next candidate, and the counter advances
            // once per collision plus once at the end.
            key = key.Replace("*", NamingServiceCounter.ToString());
            while(m_collection.ContainsKey(key)) {
                key = AomMapNamingServiceString.Next(key, NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;
            return key;
        }
        #endregion
        public override string ToString() {
			return Xml;
		}
    }
}
