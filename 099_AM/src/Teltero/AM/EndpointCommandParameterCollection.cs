/*
 * Holds an ordered list of EndpointCommandParameter elements on top of AomArray. The two factories
 * build it either through a configured subclass or directly, and then call Reset.
 * ManufactureElementInstance gives the base class new parameter elements made through
 * EndpointCommandParameter's own factory. The integer indexer reads and writes the backing list
 * directly.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;

namespace Teltero.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = @"AM.EndpointCommandParameterCollection")]
	public class EndpointCommandParameterCollection : AomArray<EndpointCommandParameter>
	{
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// isViewArray is passed on to AomArray, and the element list starts empty.
		/// </summary>
		protected EndpointCommandParameterCollection(bool isViewArray)
			: base(isViewArray)
		{
			m_collection = new System.Collections.Generic.List<EndpointCommandParameter>();
		}
		/// <summary>
		/// The parameterless factory always asks for a non-view array. When a subclass is
		/// configured, it calls that subclass's ManufactureInstance with a single false argument,
		/// so the subclass must accept that signature.
		/// </summary>
		public static EndpointCommandParameterCollection ManufactureInstance()
		{
			EndpointCommandParameterCollection manufacturedInstance = null;
			if ( (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				manufacturedInstance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false }) as EndpointCommandParameterCollection;
			}
			else
			{
				manufacturedInstance = new EndpointCommandParameterCollection(false);

				if ( manufacturedInstance != null )
				{
					string indexOn = "";
					if ( indexOn.Length > 0 )
					{
						AomCommonBase indexNode = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy("Teltero.AM.EndpointCommandParameter", "", out indexNode);
						System.Reflection.PropertyInfo propertyInfo = typeof(Teltero.AM.EndpointCommandParameter).GetProperty("");
						manufacturedInstance.Indexes[""] = new AomIndex("", propertyInfo.PropertyType, manufacturedInstance, indexNode);

						manufacturedInstance.m_indexProperty = indexOn;
					}
				}
			}
			if ( manufacturedInstance == null )
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection");
			manufacturedInstance.Reset();
			return manufacturedInstance;
		}

		/// <summary>
		/// This overload is like the parameterless factory, but it passes the caller's isViewArray
		/// through to the subclass factory or to the constructor.
		/// </summary>
		public static EndpointCommandParameterCollection ManufactureInstance(bool isViewArray)
		{
			EndpointCommandParameterCollection manufacturedInstance = null;
			if ( (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				manufacturedInstance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { isViewArray }) as EndpointCommandParameterCollection;
			}
			else
			{
				manufacturedInstance = new EndpointCommandParameterCollection(isViewArray);
			}
			if ( manufacturedInstance == null )
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection");
			manufacturedInstance.Reset();
			return manufacturedInstance;
		}


		/// <summary>
		/// Element creation goes through EndpointCommandParameter.ManufactureInstance, so a
		/// parameter subclass configured there is honoured here too.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return EndpointCommandParameter.ManufactureInstance();
		}


		#region Schema Properties
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointCommandParameterCollection";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion


		/// <summary>
		/// The indexer reads and writes the backing list directly. An index outside zero to Count
		/// minus one throws ArgumentOutOfRangeException, and a set here raises no change events of
		/// its own.
		/// </summary>
		public EndpointCommandParameter this[ int index ]
		{
			get
			{
				return m_collection[index];
			}
			set
			{
				m_collection[index] = value;
			}
		}
		/// <summary>
		/// Returns the collection's Xml text.
		/// </summary>
		public override String ToString()
		{
			return this.Xml;
		}

		public static string AomStaticSchemaClassName = "AM.EndpointCommandParameterCollection";
	}
}
