using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
 
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
	#region AM.EPACertificateCollection

	/// <summary>
	///  Collection of EPACertificate(s)
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.EPACertificateCollection")]
	public class EPACertificateCollection : ValroTro.Aom.Generic.AomMap<System.String, EPACertificate>
	{
		#region Construction
		/// <summary>
		/// Keyed by EPACertIdentifier; this constructor uses the base default comparer, unlike the
		/// factory path.
		/// </summary>
		protected EPACertificateCollection()
		{
			SetKey("EPACertIdentifier");
		}
		/// <summary>
		/// Writing the key goes through the EPACertIdentifier setter, so it is normalised and
		/// raises change events.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((EPACertificate)o).EPACertIdentifier = (System.String)value;
		}
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((EPACertificate)o).EPACertIdentifier;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return EPACertificate.ManufactureInstance();
		}
		/// <summary>
		/// The factory passes a case-insensitive comparer, so GUID keys differing only in letter
		/// case collide.
		/// </summary>
		public EPACertificateCollection(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("EPACertIdentifier");
		}

		/// <summary>
		/// Creates an instance of this type
		/// </summary>
		/// <returns></returns>
		public static EPACertificateCollection ManufactureInstance()
		{
			EPACertificateCollection theInstance = null;
			
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				System.Type ePACertificateCollectionType = SubClassAssembly.GetType(SubClassName);
				// A subclass factory is called with one Boolean argument, false, even though this
				// class has no Boolean constructor of its own.
				theInstance = ePACertificateCollectionType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null , new object[] {false}) as EPACertificateCollection;

				if (theInstance == null)
				{
					// This is probably because the type doesn't have a constructor, you didn't specify the assembly or class name properly, or you didn't set the subclass assembly and class names.
					// Either way, the sub classer failed in some way. 
				}
			}
			else theInstance = new EPACertificateCollection(StringComparer.InvariantCultureIgnoreCase);
			
			if (theInstance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateCollection");

			// Reset runs before the array view is attached, so the view is set up on the reset
			// map.
			theInstance.Reset();
			// A view array gives the map an index-ordered view of its values; it is created on
			// every path, including subclass instances.
			AomArray<EPACertificate> theArray = AomArray<EPACertificate>.ManufactureInstance(true);
			theInstance.ArrayView = theArray;
			return theInstance;			
		}

		#endregion //Construction

		#region Class Identification information

		#region Static fields

		
			/// <summary>
			///  The fully qualified object model name of this class
			/// </summary>
			public static string AomStaticSchemaClassName = "AM.EPACertificateCollection";

		#endregion //Static fields

		#region Instrumented properties
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPACertificateCollection";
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

		#endregion Instrumented properties

		#endregion //Class Identification information

		#region Framework attributes

			/// <summary>
			///  Reference to the subclass assembly for this class
			/// </summary>
			public static System.Reflection.Assembly SubClassAssembly;
			
			/// <summary>
			///  The full name including namespace of the sub class
			/// </summary>
			public static string SubClassName;
			
		#endregion // Framework attributes

		#region Schema Properties, Methods, and Events

		#endregion // Schema Functions

		#region Instance members nessicary for AomMap<TKey, TValue>

		protected override string NextKey()
		{
			// New keys are fresh GUIDs, which match the normalised form EPACertIdentifier expects.
			return AomMapNamingServiceGuid.Next();
		}

		#endregion // Instance members nessicary for AomMap<TKey, TValue>

		#region // Member Functions

		#region // Schema Member Functions
		#endregion // Schema Member Functions

		#region Non-schema Member Functions

		public override string ToString()
		{
			return Xml;
		}

		#endregion //Non-schema Member Functions

		#endregion //Common Member Functions

	}// class
	#endregion // AM.EPACertificateCollection

}// namespace
