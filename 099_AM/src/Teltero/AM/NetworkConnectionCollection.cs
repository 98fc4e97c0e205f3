/*
 * Keeps a keyed map of NetworkConnection items on AomMap, using each item's Path as the key.
 * ManufactureInstance creates the map or a configured subclass, resets it and attaches a fresh
 * AomArray as ArrayView. ManufactureElementInstance hands element creation to
 * NetworkConnection.ManufactureInstance. ResetNamingServiceCounter and NextKey share
 * NamingServiceCounter to produce unused default keys from NamingServicePattern.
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
	[AomXmlClassAttribute(FullyQualifiedName="AM.NetworkConnectionCollection")]
	public class NetworkConnectionCollection : AomMap<string, NetworkConnection> {

		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		/// <summary>
		/// The * is replaced by the counter, e.g. counter 1 gives "New Item (1)".
		/// </summary>
		public static string NamingServicePattern = "New Item " + "(*)" ;
		protected UInt64 NamingServiceCounter;

		/// <summary/>
		public static string AomStaticSchemaClassName = "AM.NetworkConnectionCollection";

		/// <summary/>
		protected NetworkConnectionCollection() : base() {
			//
			// Set the key property
			//
			SetKey("Path");
		}

		/// <summary/>
		protected override void SetKeyProperty(AomObjectBase o, object value) {
			((NetworkConnection)o).Path = ((string)value);
		}


		/// <summary/>
		protected override object GetKeyProperty(AomObjectBase o) {
			// Casts to NetworkConnection, so any other element type fails with
			// InvalidCastException.
			return ((NetworkConnection)o).Path;
		}

		/// <summary/>
		protected override AomObjectBase ManufactureElementInstance() {
			// Element creation follows NetworkConnection's own SubClassAssembly and SubClassName,
			// not this collection's.
			return AM.NetworkConnection.ManufactureInstance();
		}

		/// <summary/>
		public NetworkConnectionCollection(IEqualityComparer<string> theComparer) : base(theComparer) {
			//
			// Set the key property
			//
			SetKey("Path");
		}

		/// <summary/>
		public static new NetworkConnectionCollection ManufactureInstance() {

			NetworkConnectionCollection theInstance = null;

			// Without a configured subclass, the map is given
			// StringComparer.InvariantCultureIgnoreCase as its key comparer.
			if ((SubClassAssembly != null) && 
				(SubClassName != null) && 
				(SubClassName.Length > 0)) {

				//
				// Create a subclass instance
				//
				Type t = SubClassAssembly.GetType(SubClassName);
				// Subclass factories receive a single false argument, unlike the element factory,
				// which takes none.
				theInstance = t.InvokeMember(
					"ManufactureInstance", 
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					new object[]{((bool)(false))}) as NetworkConnectionCollection;
			}
			else {
				//
				// Create the base class instance
				//
				theInstance = new NetworkConnectionCollection(System.StringComparer.InvariantCultureIgnoreCase);
			}

			//
			// If we failed to create an instance, raise an exception
			//
			if (theInstance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "NetworkConnectionCollection");
			}

			//
			// Reset the object just created
			//
			theInstance.Reset();

			//
			// Initialize the array collection
			//
			AomArray<NetworkConnection> c = AomArray<NetworkConnection>.ManufactureInstance(true);
			// Assigned after Reset and on both creation paths, so a subclass instance also gets
			// this new array.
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
				return "AM.NetworkConnectionCollection";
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
			// Counting restarts at 1, so the first proposed key ends in "(1)".
			NamingServiceCounter = 1;
		}

		/// <summary/>
		protected override string NextKey() {
			string theString = NamingServicePattern;
			theString = theString.Replace("*", NamingServiceCounter.ToString());
			// Each taken candidate is replaced via AomMapNamingServiceString.Next and bumps the
			// counter, and after the loop the counter moves on once more; with counter 1 and "New
			// Item (1)" free, that key is returned and the counter becomes 2.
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
