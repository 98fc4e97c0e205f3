/*
 * Keeps ElevatedHost items in a string-keyed map where each item's Path property is its key, read
 * and written through the GetKeyProperty and SetKeyProperty overrides. The factory builds the map
 * with an invariant-culture, case-insensitive comparer unless a subclass is configured. It then
 * resets the map and attaches a new AomArray as its array view. NextKey hands out unused names
 * from NamingServicePattern, driven by a counter that ResetNamingServiceCounter sets to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;

namespace Bravitor.AM
{
	//
	// Class ElevatedHostDictionary
	//
	[AomXmlClass(FullyQualifiedName="AM.ElevatedHostDictionary")]
	[System.Serializable()]
	public class ElevatedHostDictionary : AomMap<string, ElevatedHost>
	{
		//
		// Protected constructor
		//
		protected ElevatedHostDictionary() : base()
		{
			this.SetKey("Path");
		}

		// Swap the objects key property.
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((ElevatedHost)o).Path = (string)value;
		}

		// Return a key property from an object.
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((ElevatedHost)o).Path;
		}
		// Manufacture a new element.
		protected override AomObjectBase ManufactureElementInstance()
		{
			return ElevatedHost.ManufactureInstance();
		}

		//
		// Public constructor
		//
		public ElevatedHostDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			this.SetKey("Path");
		}

		 public static ElevatedHostDictionary ManufactureInstance()
		{
			ElevatedHostDictionary anInstance = null;
			AomArray<ElevatedHost> anArray;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type theType = SubClassAssembly.GetType(SubClassName);
				// A configured subclass is called with one false argument, so its
				// ManufactureInstance must accept a single bool.
				anInstance = 
					theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, 
					null, null, new object[]{false}) as ElevatedHostDictionary;
			}
			else
			{
				// Keys ignore case, so paths that differ only in letter case collide.
				anInstance = new ElevatedHostDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if (anInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ElevatedHostDictionary");
			}
			anInstance.Reset();
			// The array view is attached after Reset, so every returned map carries a freshly
			// built ArrayView.
			anArray = AomArray<ElevatedHost>.ManufactureInstance(true);
			anInstance.ArrayView = anArray;
			return anInstance;
		}
	
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		
		#region Aom Schema Definition
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "AM.ElevatedHostDictionary";
			}
		}
		#endregion
		
		#region Aom Schema Definition
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion

		// The Xml Schema fully qualified name for this object

		public static string AomStaticSchemaClassName = "AM.ElevatedHostDictionary";

		public static string NamingServicePattern = "New Item (*)";
		protected ulong NamingServiceCounter;
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		/// <summary>
		/// With the counter at 1 the first candidate is "New Item (1)". Each taken candidate is
		/// replaced by AomMapNamingServiceString.Next and bumps the counter, and the final
		/// increment makes the next call start past the name just returned. For example, if only
		/// "New Item (1)" exists, the loop runs once and the counter ends at 3.
		/// </summary>
		protected override string NextKey()
		{
			string index = NamingServicePattern;
			index = index.Replace("*", NamingServiceCounter.ToString());
            while(m_collection.ContainsKey(index))
			{
				index = AomMapNamingServiceString.Next(index, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return index;
		}

		public override string ToString()
		{
			return base.Xml;
		}
	}
}
