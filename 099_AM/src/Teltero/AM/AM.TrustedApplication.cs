using System;
using System.Collections.Generic;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Teltero.AM
{
	#region class TrustedApplicationCollection
	/// <summary>
	/// AM.TrustedApplicationCollection
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.TrustedApplicationCollection")]
	public class TrustedApplicationCollection: AomArray<TrustedApplication>
	{
		/// <summary>
		/// The subclass assembly and name are used to customize the manufacturing of Aom Object instances and it will enable a developer to reuse all the AOM core functionality and to customize the behaviour of the object.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

        /// <summary>
        /// Initializes a new instance of the <see cref="Teltero.AM.TrustedApplicationCollection"/> class.
        /// </summary>
		#region constructor
        protected TrustedApplicationCollection (bool isViewArray)
        : base (isViewArray)
		{
			// The list is created here rather than in the base so the typed indexer below always
			// has a backing list to cast from.
			m_collection = new List<TrustedApplication>();
		}//TrustedApplicationCollection
		#endregion

		/// <summary>
        /// Manufactures an instance of the class Teltero.AM.TrustedApplicationCollection.
        /// </summary>
		#region ManufactureInstance
		public static TrustedApplicationCollection ManufactureInstance()
		{
			TrustedApplicationCollection obj = null;

			// When a subclass is registered, its own static ManufactureInstance is called by
			// reflection with one argument, false, so the subclass must expose a static
			// ManufactureInstance taking a single bool.
			if ( ( SubClassAssembly != null ) && ( SubClassName != null ) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				object[] args = new object[1];
				args[0] = false;
				obj = type.InvokeMember( "ManufactureInstance", 
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					args) as TrustedApplicationCollection;

				if ( obj == null )
				{
				}//inner if
			}//if
			else
			{				
				// Without a subclass the collection is created as a non-view array.
				obj = new TrustedApplicationCollection (false);
				if ( obj != null )
				{
					string indexName = "";
					// indexName is empty, so this block never runs and no index is attached to the
					// collection.
					if ( indexName.Length > 0 )
					{
						AomCommonBase definition = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy( "Teltero.AM.TrustedApplication", "", out definition );
						PropertyInfo propertyInfo = typeof( TrustedApplication ).GetProperty( "" );
						obj.Indexes[""] = new AomIndex( "", propertyInfo.PropertyType, obj, definition );
						obj.m_indexProperty = indexName;
					}//if
				}//if
			}//else

			// A subclass factory that returns null, or an object that is not a
			// TrustedApplicationCollection, ends up here and raises an exception.
			if ( obj == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TrustedApplicationCollection" );
			}//overall if

			// Reset runs on every instance, including one built by a subclass, before it is
			// returned.
			obj.Reset();
			return obj;
		}//ManufactureInstance
		#endregion

		#region ManufactureInstance (bool isViewArray)
		/// <summary>
		/// Manufactures an instance of the array. If isViewArray is true, the array is created as a view array.
		///	</summary>
		public static TrustedApplicationCollection ManufactureInstance( bool isViewArray )
		{
			TrustedApplicationCollection obj = null;

			// The isViewArray flag is passed through unchanged to the subclass factory.
			if ( ( SubClassAssembly != null ) && ( SubClassName != null ) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				object[] args = new object[1];
				args[0] = isViewArray;
				obj = type.InvokeMember( "ManufactureInstance", 
                        BindingFlags.InvokeMethod, 
                        null, 
                        null, 
					    args) as TrustedApplicationCollection;

				if ( obj == null )
				{
				}//inner if
			}//if
			else
			{				
				obj = new TrustedApplicationCollection (isViewArray);
			}//else
			
			if ( obj == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TrustedApplicationCollection" );
			}//overall if

			obj.Reset();
			return obj;
		}//ManufactureInstance
		#endregion

		#region ManufactureElementInstance
		protected override AomObjectBase ManufactureElementInstance()
		{
			return TrustedApplication.ManufactureInstance();
		}
		#endregion

        #region InitializeSchemaFields
        public static string AomStaticSchemaClassName = "AM.TrustedApplicationCollection";
        [System.ComponentModel.Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.TrustedApplicationCollection";
            }
        }

        [System.ComponentModel.Category( "Aom Schema Definition" )]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

		#endregion

		#region indexer methods
		
		public TrustedApplication this[int index]
		{
			get
			{
				// A negative index or one past the end throws ArgumentOutOfRangeException from the
				// backing List.
				return (TrustedApplication)m_collection[index];
			}//Indexer_get

			set
			{
				// Assigning through the indexer replaces the element in place, without going
				// through ManufactureElementInstance.
				m_collection[index] = value;
			}//Indexer_set
		}//Indexer
		
		#endregion

		#region ToString
		public override string ToString()
		{
			return base.Xml;
		}//ToString
		#endregion
	}//TrustedApplicationCollection
	#endregion

}//namespace
