#region Imports

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;

#endregion

namespace UEM
{
    /// <summary>Provides implementation and definition of the AOM Array UEM.BlockTextLibraryItemCollection</summary>
	[Serializable] [AomXmlClassAttribute(FullyQualifiedName="UEM.BlockTextLibraryItemCollection")]
	public class BlockTextLibraryItemCollection : AomArray<BlockTextLibraryItem>
	{
		/// <summary>
		/// Reference to the assembly that contains a class derived from this class. This is required if AOM is to ManufactureInstance() of derived classes
		/// </summary>
		public static Assembly SubClassAssembly = null;
		
		/// <summary>
		/// Name of a class derived from this class. This is required if AOM is to ManufactureInstance() of derived classes
		/// </summary>
		public static string SubClassName = null;
		
		#region Class Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		protected BlockTextLibraryItemCollection(bool isViewArray) : base(isViewArray)
		{
			m_collection = new List<BlockTextLibraryItem>();
		}

		#endregion

		#region Factory Methods

		/// <summary>Creates a new instance of BlockTextLibraryItemCollection</summary>
		public static BlockTextLibraryItemCollection ManufactureInstance()
		{
			// When both SubClassAssembly and SubClassName are set, creation is handed to the named
			// type's static ManufactureInstance, passing false as its isViewArray argument.
			BlockTextLibraryItemCollection inst = null;
			
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
		
				object[] param = new object[1];
				
				param[0] = false;
		
				// If the named type is missing, GetType returns null and this call throws a
				// NullReferenceException. A result that does not derive from this class becomes
				// null through "as" and is reported below.
				inst = classType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,param) as BlockTextLibraryItemCollection;
			}
			else
			{
				inst = new BlockTextLibraryItemCollection(false);
				
				// Create the indexes
				if(inst != null)
				{  
				   // The LinkID index is only built on this parameterless path. Instances from the
				   // subclass path or from the isViewArray overload get no index here.
				   string keyDefinition = "LinkID";
					
				   if(keyDefinition.Length > 0)
				   {
				   		AomCommonBase definedBase = null;
				   		// definedBase is passed by ref so the schema can report which class in the
				   		// hierarchy declares LinkID. The return value is ignored, so the index is
				   		// built even when definedBase stays null.
				   		UEMObjects.Schema.UEMObjectsSchema.Definition.IsIndexInInheritanceHierarchy("UEM.BlockTextLibraryItem","LinkID",out definedBase);
						// The index key type comes from the element's LinkID property. If that
						// property is renamed, GetProperty returns null and the next line throws.
						PropertyInfo pi = typeof(BlockTextLibraryItem).GetProperty("LinkID");
						inst.Indexes["LinkID"] = new AomIndex("LinkID",pi.PropertyType,inst,definedBase);    
						inst.m_indexProperty = keyDefinition;
				   }
				}
			}
				
			if(inst == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class BlockTextLibraryItemCollection");
			}
		
			// Reset runs on every instance, including one returned by a subclass factory, so
			// callers always receive a reset object.
			inst.Reset();
		
			return inst;
		}
		
		/// <summary>Creates a new instance of BlockTextLibraryItemCollection</summary>
		public static BlockTextLibraryItemCollection ManufactureInstance(bool isViewArray)
		{
			BlockTextLibraryItemCollection inst = null;
			
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
		
				object[] param = new object[1];
				
				// The caller's isViewArray is passed on to the subclass factory unchanged.
				param[0] = isViewArray;
		
				inst = classType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,param) as BlockTextLibraryItemCollection;
			}
			else
			{
				// Unlike the parameterless overload, this path creates no LinkID index.
				inst = new BlockTextLibraryItemCollection(isViewArray);
			}
				
			if(inst == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class BlockTextLibraryItemCollection");
			}
		
			inst.Reset();
		
			return inst;
		}

		/// <summary>
		/// Creates an instance of BlockTextLibraryItem
		/// </summary>
		/// <returns>An AomObjectBase</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Element creation goes through BlockTextLibraryItem's own factory, so that type's
			// subclass redirection applies to each element.
			return BlockTextLibraryItem.ManufactureInstance();
		}

		#endregion
		
		#region Properties
			
		/// <summary>Gets the string which identifies the schema definition for the schema object UEM.BlockTextLibraryItemCollection</summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "UEM.BlockTextLibraryItemCollection";
			}
		}
		
		/// <summary>Gets the AOM schema definition for the schema object UEM.BlockTextLibraryItemCollection</summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return UEMObjects.Schema.UEMObjectsSchema.Definition;
			}
		}
		
		/// <summary>Gets or sets the AOM object instance stored in the array at the specified index</summary>
		/// <param name="index">Index in the collection</param>
		public BlockTextLibraryItem this[int index]
		{
			get
			{
				return m_collection[index];
			}
			set
			{
				// The setter writes straight into the list, with no change events or transaction,
				// unlike the property setters on AOM objects.
				m_collection[index] = value;
			}
		}

		#endregion
		
		/// <summary>
		/// Provides an easy way to get an XML representation which can be displayed. Can also be useful when debugging
		/// </summary>
		/// <returns>XML representation of the Aom object</returns>
		public override string ToString()
		{
			return this.Xml;
		}
		
		/// <summary>
		/// Contains the fully qualified name of the schema definition object (class) that this object was generated from
		/// </summary>
		public static string AomStaticSchemaClassName = "UEM.BlockTextLibraryItemCollection";
		
	}
}
