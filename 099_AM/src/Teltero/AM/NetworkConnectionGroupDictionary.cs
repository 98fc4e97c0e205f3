/*
 * Keeps a keyed map of NetworkConnectionGroup items on AomMap, indexed by each group's Path.
 * ManufactureInstance may hand creation to a configured subclass, then resets the map and gives it
 * a new AomArray as ArrayView. New elements come from NetworkConnectionGroup.ManufactureInstance.
 * NamingServiceCounter, set to 1 by ResetNamingServiceCounter, feeds NextKey, which fills
 * NamingServicePattern and steps past keys already in m_collection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;

namespace Teltero.AM {

	/// <summary/>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.NetworkConnectionGroupDictionary")]
	public class NetworkConnectionGroupDictionary : AomMap<string, NetworkConnectionGroup> {

		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		/// <summary>
		/// Example: with the counter at 3, the first candidate is "New Network Connection Group
		/// (3)".
		/// </summary>
		public static string NamingServicePattern = "New Network Connection Group " + "(*)" ;
		protected UInt64 NamingServiceCounter;

		/// <summary/>
		public static string AomStaticSchemaClassName = "AM.NetworkConnectionGroupDictionary";

		/// <summary/>
		protected NetworkConnectionGroupDictionary() : base() {
			//
			// Set the key property
			//
			SetKey("Path");
		}

		/// <summary/>
		protected override void SetKeyProperty(AomObjectBase o, object value) {
			((NetworkConnectionGroup)o).Path = ((string)value);
		}


		/// <summary/>
		protected override object GetKeyProperty(AomObjectBase o) {
			// Path is the key property named in both constructors; the cast throws
			// InvalidCastException for objects that are not groups.
			return ((NetworkConnectionGroup)o).Path;
		}

		/// <summary/>
		protected override AomObjectBase ManufactureElementInstance() {
			// Element creation follows NetworkConnectionGroup's own SubClassAssembly and
			// SubClassName settings, not this dictionary's.
			return AM.NetworkConnectionGroup.ManufactureInstance();
		}

		/// <summary/>
		public NetworkConnectionGroupDictionary(IEqualityComparer<string> theComparer) : base(theComparer) {
			//
			// Set the key property
			//
			SetKey("Path");
		}

		/// <summary/>
		public static new NetworkConnectionGroupDictionary ManufactureInstance() {

			NetworkConnectionGroupDictionary theInstance = null;

			if ((SubClassAssembly != null) && 
				(SubClassName != null) && 
				(SubClassName.Length > 0)) {

				//
				// Create a subclass instance
				//
				Type t = SubClassAssembly.GetType(SubClassName);
				// The subclass's ManufactureInstance is called with one argument, false; a result
				// that is not a NetworkConnectionGroupDictionary becomes null and triggers the
				// exception below.
				theInstance = t.InvokeMember(
					"ManufactureInstance", 
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					new object[]{((bool)(false))}) as NetworkConnectionGroupDictionary;
			}
			else {
				//
				// Create the base class instance
				//
				theInstance = new NetworkConnectionGroupDictionary(System.StringComparer.InvariantCultureIgnoreCase);
			}

			//
			// If we failed to create an instance, raise an exception
			//
			if (theInstance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "NetworkConnectionGroupDictionary");
			}

			//
			// Reset the object just created
			//
			theInstance.Reset();

			//
			// Initialize the array collection
			//
			AomArray<NetworkConnectionGroup> c = AomArray<NetworkConnectionGroup>.ManufactureInstance(true);
			// ArrayView is replaced even for a subclass instance, after Reset has run.
			theInstance.ArrayView = c;

			//
			// Return the new instance
			//
			return theInstance;
		}

		/// <summary/>
		[Category("Aom Schema Definition")]
		override public System.String AomSchemaClassName {
			get {
				return "AM.NetworkConnectionGroupDictionary";
			}
		}

		/// <summary/>
		[Category("Aom Schema Definition")]
		override public Definition AomSchemaDefinition {
			get {
				return AMSchema.Definition;
			}
		}

		/// <summary/>
		protected override void ResetNamingServiceCounter() {
			NamingServiceCounter = 1;
		}

		/// <summary/>
		protected override string NextKey() {
			string theString = NamingServicePattern;
			theString = theString.Replace("*", NamingServiceCounter.ToString());
			// Trace with counter 1 and "New Network Connection Group (1)" already present: the
			// loop asks AomMapNamingServiceString.Next for another candidate and raises the
			// counter to 2; once a free key is found, the counter is raised again, to 3.
			while (m_collection.ContainsKey(theString)) {
				theString = AomMapNamingServiceString.Next(theString, NamingServicePattern);
				NamingServiceCounter ++;
			}
			NamingServiceCounter ++;
			return theString;
		}

		/// <summary/>
		public override string ToString() {
			// Delegates to the inherited Xml property.
			return Xml;
		}
	}
}
