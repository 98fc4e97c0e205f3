using System;
using System.Xml;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
	/// <summary>
	/// Ordered list of status blocks. Items are created through
	/// EndpointStatusBlock.ManufactureInstance so that any registered block subclass is used.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute( FullyQualifiedName = "AM.EndpointStatusBlockCollection" )]
	 public class EndpointStatusBlockCollection : AomArray<EndpointStatusBlock>
	{
		#region Class constructors and static information
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		///  Protected constructor to prevent another mechanism for instantiating
		/// </summary>
		/// <param name="isViewArray">Determines whether this Array is being used as the ViewArray or not.</param>
		protected EndpointStatusBlockCollection(bool isViewArray)
			: base ( isViewArray )
		{
			// The list is created here, before Reset runs in ManufactureInstance.
			m_collection = new System.Collections.Generic.List<Bravitor.AM.EndpointStatusBlock> () ;
		}

		/// <summary>
		/// Use this static factory method to manufacture an instance of this class
		/// </summary>
		/// <returns>An instance of this class</returns>
		public static EndpointStatusBlockCollection ManufactureInstance()
		{
			// Collections built through this overload are never view arrays.
			return EndpointStatusBlockCollection.ManufactureInstance( false );
		}


		/// <summary>
		/// Use this static factory method to manufacture an instance of this class
		/// </summary>
		/// <param name="isViewArray">Determines whether this Array is being used as the ViewArray or not.</param>
		/// <returns>An instance of this class</returns>
		public static EndpointStatusBlockCollection ManufactureInstance( bool isViewArray )
		{
			// attempt to manufacture an instance of a sub class
			EndpointStatusBlockCollection instance = null;
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type type = SubClassAssembly.GetType( SubClassName );						
				// A subclass factory must accept a single bool, because isViewArray is passed on
				// to it.
				instance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { isViewArray } ) as EndpointStatusBlockCollection;
				if ( instance == null )
				{
					// invalid sub class - report and fall through to create an instance
					// of this class						
				}
			}
			else
			{
				// instantiate the base class
				instance = new EndpointStatusBlockCollection( isViewArray );
			}

			// check we have an instance
			if ( instance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class EndpointStatusBlockCollection" );
			}

			// reset
			instance.Reset();

			// return the instance
			return instance;
		}
		#endregion

		#region AomArray overrides

		/// <summary>
		/// Manufactures an element of type 'EndpointStatusBlock'
		/// </summary>
		/// <returns>A new instance of a 'EndpointStatusBlock'</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return Bravitor.AM.EndpointStatusBlock.ManufactureInstance();
		}

		/// <summary>
		/// Gets the AOM schema (class name) of this object
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointStatusBlockCollection";
			}
		}

		/// <summary>
		/// Gets the static AOM definition of this object
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")] 
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Item property (override to strongly type for your collection return type)
		/// </summary>
		public new Bravitor.AM.EndpointStatusBlock this[int index]
		{
			get
			{
				return m_collection[ index ] ;
			}
			set
			{
				m_collection[ index ] = value ;
			}
		}

		public override string ToString()
		{
			// simply call the XML generator
			return this.Xml ;
		}

		#endregion
		public static string AomStaticSchemaClassName = "AM.EndpointStatusBlockCollection";
	}
}
