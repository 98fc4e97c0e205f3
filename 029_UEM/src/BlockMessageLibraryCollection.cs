/*
 * Defines BlockMessageLibraryCollection, an ordered array of WarningMessage objects built on
 * AomArray and backed by a List. The parameterless ManufactureInstance builds a normal (non-view)
 * array and, when it builds the class itself rather than a subclass, registers an index on
 * WarningMessage.LinkID. The overload taking isViewArray builds the array with that flag and
 * registers no index. Both factories call Reset before returning, and ManufactureElementInstance
 * supplies new WarningMessage elements.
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
		[AomXmlClass( FullyQualifiedName = "UEM.BlockMessageLibraryCollection")]
		public partial class BlockMessageLibraryCollection : AomArray< WarningMessage >
		{
			//
			// Class Assembly and Name
			//
			public static System.Reflection.Assembly SubClassAssembly = null;
			public static string SubClassName = null;
			public static string AomStaticSchemaClassName = "UEM.BlockMessageLibraryCollection";

			protected BlockMessageLibraryCollection(Boolean isViewArray):base(isViewArray)
			{
				// The backing store is replaced with a List of WarningMessage so that the typed
				// indexer below can return elements without casting.
				m_collection = new List<WarningMessage>();
			}
			//
			//   Instance Construction Method
			//
			public static BlockMessageLibraryCollection ManufactureInstance()
			{
				BlockMessageLibraryCollection me = null;
				if (( BlockMessageLibraryCollection.SubClassAssembly != null ) && 
				    ( BlockMessageLibraryCollection.SubClassName != null ) &&
				    ( BlockMessageLibraryCollection.SubClassName.Length > 0 ))
				{
					Type subClassType = BlockMessageLibraryCollection.SubClassAssembly.GetType(BlockMessageLibraryCollection.SubClassName);
					// A subclass is asked for a non-view array by passing false; the LinkID index
					// below is not added on this path.
					me = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[]{false}) as BlockMessageLibraryCollection;
				}
				else
				{
					me = new BlockMessageLibraryCollection(false);
				
					if (me != null)
					{
						// The index is keyed by "LinkID". atp receives whatever schema entry
						// IsIndexInInheritanceHierarchy reports for that property on
						// UEM.WarningMessage, and that entry is passed to the new AomIndex.
						String sourceProperty = "LinkID";
						if (sourceProperty.Length > 0)
						{
							AomCommonBase atp = null;
							UEMObjectsSchema.Definition.IsIndexInInheritanceHierarchy("UEM.WarningMessage", "LinkID", out atp);
							// The index value type comes from reflection on WarningMessage.LinkID,
							// so it follows that property's declared type.
							PropertyInfo pi = typeof(WarningMessage).GetProperty("LinkID");
							me.Indexes["LinkID"] = new AomIndex("LinkID", pi.PropertyType, me, atp);
							// m_indexProperty records which property the collection is indexed by,
							// alongside the entry in Indexes.
							me.m_indexProperty = sourceProperty;
						}
					}
				}
				if (me == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class BlockMessageLibraryCollection");
				}
				me.Reset();


				return me;
			}

			//
			//   Instance Construction Method
			//
			public static BlockMessageLibraryCollection ManufactureInstance( Boolean isViewArray )
			{
				BlockMessageLibraryCollection me = null;
				if (( BlockMessageLibraryCollection.SubClassAssembly != null ) && 
				    ( BlockMessageLibraryCollection.SubClassName != null ) &&
				    ( BlockMessageLibraryCollection.SubClassName.Length > 0 ))
				{
					Type subClassType = BlockMessageLibraryCollection.SubClassAssembly.GetType(BlockMessageLibraryCollection.SubClassName);
					// The flag is forwarded to the subclass factory or the constructor. Unlike the
					// parameterless factory, this path never registers a LinkID index.
					me = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[]{isViewArray}) as BlockMessageLibraryCollection;
				}
				else
				{
					me = new BlockMessageLibraryCollection( isViewArray );
				}
				if (me == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class BlockMessageLibraryCollection");
				}
				me.Reset();
				return me;
			}

			/// <summary>
			/// New elements are produced through WarningMessage's own factory.
			/// </summary>
			protected override AomObjectBase ManufactureElementInstance() { return WarningMessage.ManufactureInstance(); }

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
			public new  WarningMessage this[ int index ]
			{
				get
				{
					// The typed indexer reads and writes the backing List directly; the setter
					// itself raises no events and does not touch the LinkID index. Indexes outside
					// 0..Count-1 throw ArgumentOutOfRangeException from the List.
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
				return this.Xml;
			}
    	}
}
