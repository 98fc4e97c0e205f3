/*
 * Keeps Drive elements in a map keyed by each element's Path. ManufactureInstance builds it with
 * an invariant, case-insensitive comparer unless a subclass factory is configured, then resets it
 * and attaches a fresh AomArray as its ArrayView. NextKey produces unused keys from
 * NamingServicePattern and the running NamingServiceCounter.
 */
namespace Teltero.AM
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using ValroTro.Aom;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Serialization.Attributes;

	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.DriveCollection")]
	public class DriveCollection : AomMap<System.String, AM.Drive>
	{
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		public static string AomStaticSchemaClassName = "AM.DriveCollection";
		protected ulong NamingServiceCounter;
		public static string NamingServicePattern = "New Item (*)";

		protected DriveCollection()
		{
			// Both constructors name Path as the key property, matching GetKeyProperty and
			// SetKeyProperty.
			this.SetKey("Path");
		}

		/// <summary>
		/// Assigns the key through Drive.Path; any element that is not a Drive fails the cast.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((Drive)o).Path = (String)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return((Drive)o).Path;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return AM.Drive.ManufactureInstance();
		}

		public DriveCollection(System.Collections.Generic.IEqualityComparer<System.String> theComparer) : base(theComparer)
		{
			this.SetKey("Path");
		}

		public static DriveCollection ManufactureInstance()
		{
			DriveCollection theInstance = null;

			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type t = SubClassAssembly.GetType(SubClassName);

				// The subclass factory receives a single argument, false.
				theInstance = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as DriveCollection;
			}
			else
			{
				theInstance = new DriveCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			if (theInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DriveCollection");
			}
			theInstance.Reset();
			AomArray<AM.Drive> theList = AomArray<AM.Drive>.ManufactureInstance(true);

			// Each new map gets its own AomArray, created after Reset.
			theInstance.ArrayView = theList;
			return theInstance;
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.DriveCollection";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		protected override void ResetNamingServiceCounter()
		{
			this.NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
			string name = NamingServicePattern;

			// Example: after ResetNamingServiceCounter the first candidate is New Item (1). If
			// that key already exists, the loop asks AomMapNamingServiceString.Next for another
			// name and raises the counter. Once a free name is found, the counter goes up once
			// more before the name is returned.
			name = name.Replace("*", NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(name))
			{
				name = AomMapNamingServiceString.Next(name, NamingServicePattern);
				NamingServiceCounter++;
			};
			NamingServiceCounter++;
			return name;
		}

		public override String ToString()
		{
			return this.Xml;
		}
	} //class DriveCollection
} // namespace Teltero.AM
