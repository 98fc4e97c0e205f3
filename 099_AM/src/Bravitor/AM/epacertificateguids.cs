using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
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
	#region AM.EPACertificateGuids

	/// <summary>
	///  Collection of EPACertificateGuid(s)
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.EPACertificateGuids")]
	public class EPACertificateGuids : ValroTro.Aom.Generic.AomArray<EPACertificateGuid>
	{
		#region Construction
		/// <summary>
		/// Each instance owns its own fresh List backing the indexer.
		/// </summary>
		protected EPACertificateGuids(System.Boolean isViewArray) : base(isViewArray)
		{
			//Create the collection
			m_collection = new List<EPACertificateGuid>();
		}

		/// <summary>
		/// Creates an instance of this type
		/// </summary>
		/// <returns></returns>
		public static EPACertificateGuids ManufactureInstance()
		{
			EPACertificateGuids theInstance = null;
			
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				System.Type ePACertificateGuidsType = SubClassAssembly.GetType(SubClassName);
				// The subclass factory is called with isViewArray false and must take one Boolean.
				theInstance = ePACertificateGuidsType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null , new object[] {false}) as EPACertificateGuids;

				if (theInstance == null)
				{
					// This is probably because the type doesn't have a constructor, you didn't specify the assembly or class name properly, or you didn't set the subclass assembly and class names.
					// Either way, the sub classer failed in some way. 
				}
			}
			else
			{
				// The index setup below runs only for the direct path, and IndexName is empty so
				// nothing is registered.
				theInstance = new EPACertificateGuids(false);
				if (theInstance != null)
				{
					string IndexName = "";
					if (IndexName.Length > 0)
					{
						AomCommonBase indexSchema = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy("Bravitor.AM.EPACertificateGuids", "", out indexSchema);
						System.Type indexType = typeof(EPACertificateGuid);
						System.Reflection.PropertyInfo indexProperty = indexType.GetProperty("");
						theInstance.Indexes[""] = new AomIndex("", indexProperty.PropertyType, theInstance, indexSchema);
						theInstance.m_indexProperty = IndexName;
					}
				}
			}
			if (theInstance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuids");

			// Reset runs after construction whichever path built the instance.
			theInstance.Reset();

			return theInstance;			
		}

		/// <summary>
		/// Creates an instance of this type
		/// </summary>
		/// <returns></returns>
		public static EPACertificateGuids ManufactureInstance(System.Boolean isViewArray)
		{
			EPACertificateGuids theInstance = null;
			
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				System.Type ePACertificateGuidsType = SubClassAssembly.GetType(SubClassName);
				// Passes isViewArray through unchanged to the subclass factory.
				theInstance = ePACertificateGuidsType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null , new object[] {isViewArray}) as EPACertificateGuids;

				if (theInstance == null)
				{
					// This is probably because the type doesn't have a constructor, you didn't specify the assembly or class name properly, or you didn't set the subclass assembly and class names.
					// Either way, the sub classer failed in some way. 
				}
			}
			else theInstance = new EPACertificateGuids(isViewArray);
			
			if (theInstance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuids");

			theInstance.Reset();

			return theInstance;			
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements come from EPACertificateGuid's factory, so a registered subclass of it also
			// applies here.
			return EPACertificateGuid.ManufactureInstance();
		}

		#endregion //Construction

		#region Class Identification information

		#region Static fields

		
			/// <summary>
			///  The fully qualified object model name of this class
			/// </summary>
			public static string AomStaticSchemaClassName = "AM.EPACertificateGuids";

		#endregion //Static fields

		#region Instrumented properties
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPACertificateGuids";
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
			

		/// <summary>
		///  Task specific implementation of the ElementAt method
		/// </summary>
		public EPACertificateGuid this[System.Int32 index]
		{
			get
			{
				// Direct list access; an index outside 0 to Count - 1 throws
				// ArgumentOutOfRangeException.
				return m_collection[index];
			}

			set
			{
				// Writes the list directly, without the change events or transaction handling the
				// element setters use.
				m_collection[index] = value;
			}
		}

		#endregion // Framework attributes

		#region Schema Properties, Methods, and Events


		#endregion // Schema Properties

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
	#endregion // AM.EPACertificateGuids

}// namespace
