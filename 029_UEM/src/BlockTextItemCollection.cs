/*
 * Defines BlockTextItemCollection, an ordered AomArray of BlockTextItem objects backed by a List.
 * It follows the same factory scheme as the other generated collections: a parameterless
 * ManufactureInstance that builds a non-view array, an overload that passes an isViewArray flag,
 * and optional redirection to a registered subclass. The result is reset before it is returned.
 * New elements come from BlockTextItem's factory, and a typed indexer gives direct access to the
 * backing list.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using UEMObjects.Schema;
using System.Reflection;

namespace UEM
{
		[Serializable]
		[AomXmlClass( FullyQualifiedName = "UEM.BlockTextItemCollection")]
		public partial class BlockTextItemCollection : AomArray< BlockTextItem >
		{
			//
			// Class Assembly and Name
			//
			public static System.Reflection.Assembly SubClassAssembly = null;
			public static string SubClassName = null;
			public static string AomStaticSchemaClassName = "UEM.BlockTextItemCollection";

			protected BlockTextItemCollection(Boolean isViewArray):base(isViewArray)
			{
				// The base store is replaced with a typed List of BlockTextItem, which the indexer
				// below uses directly.
				m_collection = new List<BlockTextItem>();
			}
			//
			//   Instance Construction Method
			//
			public static BlockTextItemCollection ManufactureInstance()
			{
				BlockTextItemCollection me = null;
				if (( BlockTextItemCollection.SubClassAssembly != null ) && 
				    ( BlockTextItemCollection.SubClassName != null ) &&
				    ( BlockTextItemCollection.SubClassName.Length > 0 ))
				{
					Type subClassType = BlockTextItemCollection.SubClassAssembly.GetType(BlockTextItemCollection.SubClassName);
					// The subclass factory is called with false, asking it for a non-view array.
					me = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[]{false}) as BlockTextItemCollection;
				}
				else
				{
					me = new BlockTextItemCollection(false);
				
					if (me != null)
					{
						String sourceProperty = "";
						if (sourceProperty.Length > 0)
						{
							AomCommonBase atp = null;
							UEMObjectsSchema.Definition.IsIndexInInheritanceHierarchy("UEM.BlockTextItem", "", out atp);
							PropertyInfo pi = typeof(BlockTextItem).GetProperty("");
							me.Indexes[""] = new AomIndex("", pi.PropertyType, me, atp);
							me.m_indexProperty = sourceProperty;
						}
					}
				}
				if (me == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class BlockTextItemCollection");
				}
				me.Reset();


				return me;
			}

			//
			//   Instance Construction Method
			//
			public static BlockTextItemCollection ManufactureInstance( Boolean isViewArray )
			{
				BlockTextItemCollection me = null;
				if (( BlockTextItemCollection.SubClassAssembly != null ) && 
				    ( BlockTextItemCollection.SubClassName != null ) &&
				    ( BlockTextItemCollection.SubClassName.Length > 0 ))
				{
					Type subClassType = BlockTextItemCollection.SubClassAssembly.GetType(BlockTextItemCollection.SubClassName);
					// isViewArray is forwarded unchanged to the subclass factory or to the
					// constructor.
					me = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[]{isViewArray}) as BlockTextItemCollection;
				}
				else
				{
					me = new BlockTextItemCollection( isViewArray );
				}
				if (me == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class BlockTextItemCollection");
				}
				me.Reset();
				return me;
			}

			/// <summary>
			/// Called by the base array whenever it needs a new element, so subclass registration
			/// on BlockTextItem also applies here.
			/// </summary>
			protected override AomObjectBase ManufactureElementInstance() { return BlockTextItem.ManufactureInstance(); }

			//
			//   Static Schema Properties
			//
			[Category("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get { return AomStaticSchemaClassName; }
			}
			[Category("Aom Schema Definition")]
			public override Definition AomSchemaDefinition
			{
				get { return UEMObjectsSchema.Definition; }
			}

			//
			// Array typed accessor
			//
			public new  BlockTextItem this[ int index ]
			{
				get
				{
					// Reads and writes go straight to the backing List, with no change
					// notification raised by this accessor. An index outside 0..Count-1 throws
					// ArgumentOutOfRangeException.
					return m_collection[index];
				}
				set
				{
					m_collection[index] = value;
				}
			}

			//
			//  ToString Method
			//
			public override string ToString()
			{
				// The string form of the collection is its Xml serialization.
				return this.Xml;
			}
    	}
}
