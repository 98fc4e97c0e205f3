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
    /// <summary>Provides implementation and definition of the AOM Array UEM.BranchCollection</summary>
	[Serializable] [AomXmlClassAttribute(FullyQualifiedName="UEM.BranchCollection")]
	public class BranchCollection : AomArray<NodeBase>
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
		protected BranchCollection(bool isViewArray) : base(isViewArray)
		{
			m_collection = new List<NodeBase>();
		}

		#endregion

		#region Factory Methods

		/// <summary>Creates a new instance of BranchCollection</summary>
		public static BranchCollection ManufactureInstance()
		{
			BranchCollection inst = null;
			
			// As in the other collections, the subclass factory receives false as isViewArray.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
		
				object[] param = new object[1];
				
				param[0] = false;
		
				// An unknown SubClassName makes GetType return null, and InvokeMember then throws.
				inst = classType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,param) as BranchCollection;
			}
			else
			{
				inst = new BranchCollection(false);
				
				// Create the indexes
				if(inst != null)
				{  
				   // Branch collections are indexed by NodeBase.LinkID, so elements of any
				   // NodeBase subtype share one key space.
				   string keyDefinition = "LinkID";
					
				   if(keyDefinition.Length > 0)
				   {
				   		AomCommonBase definedBase = null;
				   		// The lookup starts at UEM.NodeBase, the element type of this array, not
				   		// at a concrete node class.
				   		UEMObjects.Schema.UEMObjectsSchema.Definition.IsIndexInInheritanceHierarchy("UEM.NodeBase","LinkID",out definedBase);
						PropertyInfo pi = typeof(NodeBase).GetProperty("LinkID");
						inst.Indexes["LinkID"] = new AomIndex("LinkID",pi.PropertyType,inst,definedBase);    
						// m_indexProperty records which key the array uses for its LinkID index.
						inst.m_indexProperty = keyDefinition;
				   }
				}
			}
				
			if(inst == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class BranchCollection");
			}
		
			// Reset runs on both the local and the subclass-created instance.
			inst.Reset();
		
			return inst;
		}
		
		/// <summary>Creates a new instance of BranchCollection</summary>
		public static BranchCollection ManufactureInstance(bool isViewArray)
		{
			BranchCollection inst = null;
			
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
		
				object[] param = new object[1];
				
				param[0] = isViewArray;
		
				inst = classType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,param) as BranchCollection;
			}
			else
			{
				// This overload does not create the LinkID index, so lookups by LinkID depend on
				// the parameterless factory.
				inst = new BranchCollection(isViewArray);
			}
				
			if(inst == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class BranchCollection");
			}
		
			inst.Reset();
		
			return inst;
		}

		/// <summary>
		/// Creates an instance of NodeBase
		/// </summary>
		/// <returns>An AomObjectBase</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements are created as NodeBase through its factory, so any concrete node type has
			// to come from NodeBase's subclass redirection.
			return NodeBase.ManufactureInstance();
		}

		#endregion
		
		#region Properties
			
		/// <summary>Gets the string which identifies the schema definition for the schema object UEM.BranchCollection</summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "UEM.BranchCollection";
			}
		}
		
		/// <summary>Gets the AOM schema definition for the schema object UEM.BranchCollection</summary>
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
		public NodeBase this[int index]
		{
			get
			{
				return m_collection[index];
			}
			set
			{
				// The indexer setter bypasses the events and transactions used by property
				// setters.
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
		public static string AomStaticSchemaClassName = "UEM.BranchCollection";
		
	}
}
