using System.ComponentModel;

namespace UEM
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Xml;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Serialization.Attributes;
	using Common.Auditing;
	using UEM = UEM;

	/// <summary>
	/// Defines the schema of, and accesses the data of, UEM.ServerInfoCollection objects.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="UEM.ServerInfoCollection")]
	public class ServerInfoCollection : AomArray<ServerInfo>
	{
		/// <summary>
		/// Assembly holding an optional subclass to create instead of this class
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// Name of the optional subclass to create instead of this class
		/// </summary>
		public static String SubClassName;

		/// <summary>
		/// Constructor
		/// </summary>
		protected ServerInfoCollection( bool isViewArray ) : base( isViewArray) 
		{
			// Every instance starts with its own empty list; elements are added later by the base
			// collection logic.
			m_collection = new List<ServerInfo>();
		}

		/// <summary>
		/// Builds an instance of UEM.ServerInfoCollection. The standard AOM engine uses this
		/// method to produce an instance of this class.
		/// </summary>
		/// <returns>An instance of UEM.ServerInfoCollection that can be used by Aom</returns>
		public static ServerInfoCollection ManufactureInstance()
		{
			// This overload always asks the subclass for a non-view array by passing false to its
			// ManufactureInstance.
			ServerInfoCollection instance = null;

			// If we have the name of another assembly and class continue
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// Get an instance to the sub type assembly/class
				Type type = SubClassAssembly.GetType(SubClassName);
				// Instantiate an instance of the right class by calling its ManufactureInstance method.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false } ) as ServerInfoCollection;
			}
			else
			{
				// If there is no sub class being used, create an instance of this class
				instance = new ServerInfoCollection( false );
				if ( instance != null )
				{
					// indexProperty is the empty string, so the index setup below never runs and
					// no index is registered for this collection.
					String indexProperty = "";
					if ( indexProperty.Length > 0 )
					{
						AomCommonBase index=null;
						// If an index is ever configured, the schema must list it in the
						// inheritance hierarchy or the collection is left without one.
						if ( UEMObjects.Schema.UEMObjectsSchema.Definition.IsIndexInInheritanceHierarchy( AomStaticSchemaClassName, "", out index ) )
						{
							PropertyInfo pInfo = typeof(ServerInfo).GetProperty( "" );
							instance.Indexes[ "" ] = new AomIndex( "", pInfo.PropertyType, instance, index );
							instance.m_indexProperty = indexProperty;
						}
					}
				}
			}
			if ( instance == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class ServerInfoCollection" );
			}
			instance.Reset();			

			return instance;
		}

		/// <summary>
		/// Builds an instance of UEM.ServerInfoCollection. The standard AOM engine uses this
		/// method to produce an instance of this class.
		/// </summary>
		/// <returns>An instance of UEM.ServerInfoCollection that can be used by Aom</returns>
		public static ServerInfoCollection ManufactureInstance( bool isViewArray )
		{
			// The isViewArray flag is handed through unchanged to the subclass or to the
			// constructor.
			ServerInfoCollection instance = null;

			// If we have the name of another assembly and class continue
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// Get an instance to the sub type assembly/class
				Type type = SubClassAssembly.GetType(SubClassName);
				// Instantiate an instance of the right class by calling its ManufactureInstance method.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { isViewArray } ) as ServerInfoCollection;
			}
			else
			{
				// If there is no sub class being used, create an instance of this class
				instance = new ServerInfoCollection( isViewArray );
			}
			if ( instance == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class ServerInfoCollection" );
			}
			instance.Reset();			

			return instance;
		}

		/// <summary>
		/// Builds an instance of UEM.ServerInfo for use as an element of a
		/// UEM.ServerInfoCollection object.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements go through ServerInfo.ManufactureInstance, so a ServerInfo subclass
			// registered there is used for collection elements too.
			return ServerInfo.ManufactureInstance();
		}

		/// <summary>
		///   Gets the data definition expressed in a UEM.ServerInfoCollection object.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "UEM.ServerInfoCollection";
			}
		}

		/// <summary>
		///   Gets the schema definition for UEM.ServerInfoCollection objects.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return UEMObjects.Schema.UEMObjectsSchema.Definition;
			}
		}
		/// <summary>
		///  Provides direct access to the collection by index. 
		/// </summary>
		public ServerInfo this[int index]
		{
			get
			{
					// The indexer reads and writes the list directly; an index outside 0..Count-1
					// throws ArgumentOutOfRangeException, and a set raises no change event.
					return m_collection[index];
			}
			set
			{
				m_collection[index] = value;
			}
		}

		/// <summary>
		/// Makes an unhandled override call to this object used by logging and error reporting
		/// to get the string representation of about this object in the appropriate format.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}

		/// <summary>
		/// Fully qualified schema class name.
		/// </summary>
		public static String AomStaticSchemaClassName = "UEM.ServerInfoCollection";
	}
} // end namespace UEM
