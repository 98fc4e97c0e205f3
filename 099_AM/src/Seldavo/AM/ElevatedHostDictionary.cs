	/*
	 * Keeps ElevatedHost objects in an AomMap keyed by each host's Path string.
	 * ManufactureInstance builds the map (or a run-time subclass), resets it and attaches a fresh
	 * view array as ArrayView. ManufactureElementInstance lets the base create new elements
	 * through ElevatedHost.ManufactureInstance. When a key must be invented, NextKey fills the
	 * star in NamingServicePattern with NamingServiceCounter and advances until the key is free,
	 * and ResetNamingServiceCounter sets the counter back to 1.
	 */
	namespace Seldavo.AM
	{
		using System;
		using System.IO;
		using System.Xml;
		using System.Reflection;
		using System.Collections;
		using System.Collections.Generic;
		using System.ComponentModel;
		using Microsoft.Win32.SafeHandles;
		using ValroTro.Aom;
		using ValroTro.Aom.Serialization;
		using ValroTro.Aom.Schema;
		using ValroTro.Aom.Schema.Structures;
		using ValroTro.Aom.Events;
		using ValroTro.Aom.Generic;
		using ValroTro.Aom.Transactions;
		using ValroTro.Aom.Serialization.Attributes;

		[Serializable, AomXmlClass(FullyQualifiedName = "AM.ElevatedHostDictionary")]
		public class ElevatedHostDictionary : AomMap<string,ElevatedHost>
		{
			public static string NamingServicePattern = "New Item (*)";
			public static Assembly SubClassAssembly;
			public static string SubClassName;
			

			protected ulong NamingServiceCounter;

			protected ElevatedHostDictionary() : base() 
			{
				// Both constructors name Path as the key; SetKeyProperty and GetKeyProperty below
				// write and read that same property so the map key and the element agree.
				SetKey("Path");
			}

			protected override void SetKeyProperty(AomObjectBase o, object value)
			{
				((ElevatedHost)o).Path = (string) value;
			}

			protected override object GetKeyProperty(AomObjectBase o)
			{
				return ((ElevatedHost)o).Path;
			}

			protected override AomObjectBase ManufactureElementInstance()
			{
				return ElevatedHost.ManufactureInstance();
			}


			public ElevatedHostDictionary(IEqualityComparer<string> theComparer) : base (theComparer) 
			{
				SetKey("Path");
			}

			public static new ElevatedHostDictionary ManufactureInstance()
			{
				ElevatedHostDictionary theInstance = null;
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
				{
					Type t = SubClassAssembly.GetType(SubClassName);
					// The subclass factory is called with a single false argument, unlike the
					// element factories, which take none.
					theInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null,null,new Object[]{false}) as ElevatedHostDictionary;
				}
				else
				{
					// Without a subclass, keys compare by invariant culture ignoring case, so
					// "Host" and "HOST" name the same entry.
					theInstance = new ElevatedHostDictionary(StringComparer.InvariantCultureIgnoreCase);	
				}
				if (theInstance == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class ElevatedHostDictionary");
				}
				theInstance.Reset();
				// The view array is created with true and attached only after Reset has run.
				AomArray<ElevatedHost> theView = AomArray<ElevatedHost>.ManufactureInstance(true);
				theInstance.ArrayView = theView;
				return theInstance;
			}
			
			// ***************************************************************************

			[ Category("Aom Schema Definition") ]
			public override string AomSchemaClassName {
				 get {
					return "AM.ElevatedHostDictionary";
				}
			} 
			
			[ Category("Aom Schema Definition") ]
			public override Definition AomSchemaDefinition {
				get {
					return AMSchema.Definition;
				}
			}

			// ***************************************************************************

			protected override void ResetNamingServiceCounter()
			{
				// Numbering restarts at 1, so the next invented key is tried as "New Item (1)"
				// first.
				NamingServiceCounter = 1;
			}

			protected override string NextKey()
			{
				// Example: counter 1 gives "New Item (1)"; if that key is free it is returned and
				// the counter becomes 2. If it is taken, AomMapNamingServiceString.Next supplies
				// another candidate and the counter is bumped for each try.
				string result = NamingServicePattern;
				result = result.Replace("*", NamingServiceCounter.ToString());
				while (m_collection.ContainsKey(result))
				{
					result = AomMapNamingServiceString.Next(result, NamingServicePattern);
					NamingServiceCounter++;
				}
				NamingServiceCounter++;
				return result;
			}
			
			// ***************************************************************************

			public override string ToString() 
			{
				return Xml;
			}

			public static string AomStaticSchemaClassName = "AM.ElevatedHostDictionary";
		}
	}
