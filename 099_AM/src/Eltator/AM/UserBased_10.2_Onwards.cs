/*
 * Defines a list-backed array of UrlFilterIPAndPortToBlock objects that is built only through
 * static factories. Each factory either hands creation to a subclass found by reflection from the
 * static SubClassAssembly and SubClassName fields, or calls the protected constructor. In both
 * cases it calls Reset on the result before returning it. The base array creates new elements
 * through ManufactureElementInstance, the indexer reads and writes the backing list directly, and
 * ToString yields the base class's XML.
 */
namespace Eltator.AM
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Schema.Validation;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom;
	using ValroTro.Aom.Generic;


		[
			System.SerializableAttribute() , 
			ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute( FullyQualifiedName="AM.UrlFilterIPAndPortToBlockCollection" ) /* ClassType: BulkOwnershipGlobalArray */
		]
		public class UrlFilterIPAndPortToBlockCollection : ValroTro.Aom.Generic.AomArray<UrlFilterIPAndPortToBlock>
		{
			/// <summary>
			/// Both this field and SubClassName must be set, with a non-empty name, before the
			/// factories switch to the subclass. The check is made again on every factory call.
			/// </summary>
			public static System.Reflection.Assembly SubClassAssembly;
			public static System.String SubClassName;

			/// <summary>
			/// Every instance starts with its own empty list, and isViewArray is passed unchanged
			/// to the base array.
			/// </summary>
			protected UrlFilterIPAndPortToBlockCollection( System.Boolean isViewArray ) : base( isViewArray )
			{
				m_collection = new List<Eltator.AM.UrlFilterIPAndPortToBlock>() ;
				
				}
			/// <summary>
			/// The parameterless factory always asks for a non-view array.
			/// </summary>
			public static Eltator.AM.UrlFilterIPAndPortToBlockCollection ManufactureInstance ()
			{
				Eltator.AM.UrlFilterIPAndPortToBlockCollection theInstance = null;
				
				if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
				{
					Type t = SubClassAssembly.GetType( SubClassName );
					// Calls a static ManufactureInstance on the named type with one bool argument.
					// The as-cast turns a result of an unrelated type into null, which ends in the
					// exception below.
					theInstance = t.InvokeMember( "ManufactureInstance" , BindingFlags.InvokeMethod , null , null , new Object[] { false } ) as Eltator.AM.UrlFilterIPAndPortToBlockCollection;

					if ( theInstance == null )
					{
					}
				}
				else
				{
					theInstance = new Eltator.AM.UrlFilterIPAndPortToBlockCollection( false );

					// In the case of a Global Array that is also a naming service - we need to create the index
					if ( theInstance != null )
					{
						System.String indexProperty = "";
						if (indexProperty.Length > 0)
						{
							ValroTro.Aom.Schema.Structures.AomCommonBase classDefinition = null;
							AMSchema.Definition.IsIndexInInheritanceHierarchy("Eltator.AM.UrlFilterIPAndPortToBlock", "", out classDefinition);
							System.Reflection.PropertyInfo propertyDetail = typeof(UrlFilterIPAndPortToBlock).GetProperty("");
							theInstance.Indexes[""] = new ValroTro.Aom.Generic.AomIndex("", propertyDetail.PropertyType, theInstance, classDefinition);
							theInstance.m_indexProperty = indexProperty;
						}
					}
				}

				if ( theInstance == null )
				{
					throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class UrlFilterIPAndPortToBlockCollection" );
				}

				// Reset runs on subclass-made and directly built instances alike, so callers
				// always receive a reset array.
				theInstance.Reset();
				
				return theInstance;
			}
			public static Eltator.AM.UrlFilterIPAndPortToBlockCollection ManufactureInstance (System.Boolean isViewArray)
			{
				Eltator.AM.UrlFilterIPAndPortToBlockCollection theInstance = null;
				
				if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
				{
					Type t = SubClassAssembly.GetType( SubClassName );
					// This is the same reflective call, but it passes the caller's view flag
					// through instead of false.
					theInstance = t.InvokeMember( "ManufactureInstance" , BindingFlags.InvokeMethod , null , null , new Object[] { isViewArray } ) as Eltator.AM.UrlFilterIPAndPortToBlockCollection;

					if ( theInstance == null )
					{
					}
				}
				else
				{
					theInstance = new Eltator.AM.UrlFilterIPAndPortToBlockCollection( isViewArray );

				}

				if ( theInstance == null )
				{
					throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class UrlFilterIPAndPortToBlockCollection" );
				}

				theInstance.Reset();
				
				return theInstance;
			}

			
			/// <summary>
			/// Lets the base array create elements of the right type, including a registered
			/// subclass of UrlFilterIPAndPortToBlock.
			/// </summary>
			protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
			{
				return UrlFilterIPAndPortToBlock.ManufactureInstance();
			}
			
			[System.ComponentModel.Category("Aom Schema Definition")]
			public override System.String AomSchemaClassName
			{
				// The name matches the FullyQualifiedName in the class attribute and the value of
				// AomStaticSchemaClassName.
				get { return ("AM.UrlFilterIPAndPortToBlockCollection"); }
			}
			[System.ComponentModel.Category("Aom Schema Definition")]
			public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
			{
				get { return (Eltator.AMSchema.Definition); }
			}

			#region Explicit AomArray<Eltator.AM.UrlFilterIPAndPortToBlock> Accessor
			/// <summary>
			/// Goes straight to the backing list, so an index outside 0..Count-1 throws
			/// ArgumentOutOfRangeException. The setter replaces the element without making any
			/// event or transaction call of its own.
			/// </summary>
			public UrlFilterIPAndPortToBlock this[ System.Int32 index ]
			{
				get { return m_collection[ index ]; }
				set { m_collection[ index ] = value; }
			}
			#endregion

			#region Interception: UrlFilterIPAndPortToBlockCollection.Class
			#endregion

			#region Interception: UrlFilterIPAndPortToBlockCollection.AttributeAccessor
			#endregion

			#region Interception: UrlFilterIPAndPortToBlockCollection.ObjectAccessor
			#endregion

			#region Interception: UrlFilterIPAndPortToBlockCollection.CollectionManagement
			#endregion

      
	         public override string ToString()
	         {
		         // Printing the array yields its XML form from the base class.
		         return base.Xml;
	         }

		public static System.String AomStaticSchemaClassName = "AM.UrlFilterIPAndPortToBlockCollection";
		}
}
