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
	#region AM.EngineeringKeyCollection

	/// <summary>
	///  Collection of EngineeringKey(s)
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.EngineeringKeyCollection")]
	public class EngineeringKeyCollection : ValroTro.Aom.Generic.AomArray<EngineeringKey>
	{
		#region Construction
		/// <summary>
		/// Each instance owns a fresh List, so the indexer below works on this instance's elements
		/// only.
		/// </summary>
		protected EngineeringKeyCollection(System.Boolean isViewArray) : base(isViewArray)
		{
			//Create the collection
			m_collection = new List<EngineeringKey>();
		}

		/// <summary>
		/// Creates an instance of this type
		/// </summary>
		/// <returns></returns>
		public static EngineeringKeyCollection ManufactureInstance()
		{
			EngineeringKeyCollection theInstance = null;
			
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				System.Type engineeringKeyCollectionType = SubClassAssembly.GetType(SubClassName);
				// The subclass factory is called with isViewArray false, so it must have a static
				// ManufactureInstance taking one Boolean; the parameterless variant is not what
				// gets invoked.
				theInstance = engineeringKeyCollectionType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null , new object[] {false}) as EngineeringKeyCollection;

				if (theInstance == null)
				{
					// This is probably because the type doesn't have a constructor, you didn't specify the assembly or class name properly, or you didn't set the subclass assembly and class names.
					// Either way, the sub classer failed in some way. 
				}
			}
			else
			{
				// Only this direct path runs the index setup; a subclass instance gets none.
				theInstance = new EngineeringKeyCollection(false);
				if (theInstance != null)
				{
					// IndexName is empty, so the block below never runs and no index is
					// registered.
					string IndexName = "";
					if (IndexName.Length > 0)
					{
						AomCommonBase indexSchema = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy("Bravitor.AM.EngineeringKeyCollection", "", out indexSchema);
						System.Type indexType = typeof(EngineeringKey);
						System.Reflection.PropertyInfo indexProperty = indexType.GetProperty("");
						theInstance.Indexes[""] = new AomIndex("", indexProperty.PropertyType, theInstance, indexSchema);
						theInstance.m_indexProperty = IndexName;
					}
				}
			}
			if (theInstance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class EngineeringKeyCollection");

			// Reset runs after construction on both paths.
			theInstance.Reset();

			return theInstance;			
		}

		/// <summary>
		/// Creates an instance of this type
		/// </summary>
		/// <returns></returns>
		public static EngineeringKeyCollection ManufactureInstance(System.Boolean isViewArray)
		{
			EngineeringKeyCollection theInstance = null;
			
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				System.Type engineeringKeyCollectionType = SubClassAssembly.GetType(SubClassName);
				// Passes the caller's isViewArray straight through to the subclass factory.
				theInstance = engineeringKeyCollectionType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null , new object[] {isViewArray}) as EngineeringKeyCollection;

				if (theInstance == null)
				{
					// This is probably because the type doesn't have a constructor, you didn't specify the assembly or class name properly, or you didn't set the subclass assembly and class names.
					// Either way, the sub classer failed in some way. 
				}
			}
			else theInstance = new EngineeringKeyCollection(isViewArray);
			
			if (theInstance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class EngineeringKeyCollection");

			theInstance.Reset();

			return theInstance;			
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements are built through EngineeringKey's factory, so a registered EngineeringKey
			// subclass also applies to items created by the collection.
			return EngineeringKey.ManufactureInstance();
		}

		#endregion //Construction

		#region Class Identification information

		#region Static fields

		
			/// <summary>
			///  The fully qualified object model name of this class
			/// </summary>
			public static string AomStaticSchemaClassName = "AM.EngineeringKeyCollection";

		#endregion //Static fields

		#region Instrumented properties
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EngineeringKeyCollection";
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
		public EngineeringKey this[System.Int32 index]
		{
			// Reads and writes the backing list directly; an index outside 0 to Count - 1 throws
			// ArgumentOutOfRangeException from List.
			get
			{
				return m_collection[index];
			}

			set
			{
				// Replacing an element here writes the list directly, outside the setters' change
				// events and transaction handling.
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
	#endregion // AM.EngineeringKeyCollection

}// namespace
