/*
 * Keeps DigitalCertificate elements in a map keyed by each element's RawCertificateData text.
 * ManufactureInstance builds the map, resets it and attaches a fresh AomArray as its ArrayView.
 * The key overrides cast each element to DigitalCertificate and go through its RawCertificateData
 * property, and NextKey builds unused names from NamingServicePattern and NamingServiceCounter.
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
	[AomXmlClass(FullyQualifiedName="AM.DigitalCertificateCollection")]
	public class DigitalCertificateCollection : AomMap<System.String, AM.DigitalCertificate>
	{
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		public static string AomStaticSchemaClassName = "AM.DigitalCertificateCollection";
		/// <summary>
		/// Next number tried by NextKey; ResetNamingServiceCounter sets it back to 1.
		/// </summary>
		protected ulong NamingServiceCounter;
		public static string NamingServicePattern = "New Item (*)";

		/// <summary>
		/// Both constructors name RawCertificateData as the key property.
		/// </summary>
		protected DigitalCertificateCollection()
		{
			this.SetKey("RawCertificateData");
		}

		/// <summary>
		/// Writes the key through the property setter, so the element's change events and
		/// transaction handling run; an element of another type fails the cast.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((DigitalCertificate)o).RawCertificateData = (String)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return((DigitalCertificate)o).RawCertificateData;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return AM.DigitalCertificate.ManufactureInstance();
		}

		public DigitalCertificateCollection(System.Collections.Generic.IEqualityComparer<System.String> theComparer) : base(theComparer)
		{
			this.SetKey("RawCertificateData");
		}

		public static DigitalCertificateCollection ManufactureInstance()
		{
			DigitalCertificateCollection theInstance = null;

			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type t = SubClassAssembly.GetType(SubClassName);

				// Unlike the element factory, the subclass factory here receives one argument,
				// false.
				theInstance = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as DigitalCertificateCollection;
			}
			else
			{
				// The default map is given StringComparer.InvariantCultureIgnoreCase, under which
				// keys that differ only in letter case are equal.
				theInstance = new DigitalCertificateCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			if (theInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DigitalCertificateCollection");
			}
			// Reset runs before the ArrayView is attached, and the attached list is always a new
			// one from AomArray ManufactureInstance(true).
			theInstance.Reset();
			AomArray<AM.DigitalCertificate> theList = AomArray<AM.DigitalCertificate>.ManufactureInstance(true);

			theInstance.ArrayView = theList;
			return theInstance;
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.DigitalCertificateCollection";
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

		/// <summary>
		/// Example: with the counter at 1, the first candidate is New Item (1); if that key is free
		/// it is returned and the counter becomes 2. Each taken candidate is replaced by
		/// AomMapNamingServiceString.Next and bumps the counter, and the counter goes up once more
		/// after the loop.
		/// </summary>
		protected override string NextKey()
		{
			string name = NamingServicePattern;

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
	} //class DigitalCertificateCollection
} // namespace Teltero.AM
