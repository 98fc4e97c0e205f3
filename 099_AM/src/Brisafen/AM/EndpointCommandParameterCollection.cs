using System;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using Common.Auditing;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;

namespace Brisafen.AM
{
	/// <summary>
	/// Ordered list of command parameters; new elements come from
	/// EndpointCommandParameter.ManufactureInstance.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.EndpointCommandParameterCollection")]
	public class EndpointCommandParameterCollection : AomArray<EndpointCommandParameter>
	{
		public static System.Reflection.Assembly SubClassAssembly = null;

		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "AM.EndpointCommandParameterCollection"; 
		#region Constructors
		/// <summary>
		/// Standard Constructor
		/// </summary>
		protected EndpointCommandParameterCollection(bool isViewArray)
			: base(isViewArray)
		{
			// The list is created in the constructor, so the indexer can always reach it.
			m_collection = new List<EndpointCommandParameter>();
		}

		/// <summary>
		/// Loads this object - returns an instance of an AM.EndpointCommandParameterCollection class
		/// </summary>
		public static EndpointCommandParameterCollection ManufactureInstance()
		{
			EndpointCommandParameterCollection newObject = null;

			#region Try to find a derived class
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{					
				// A derived class exists, so create an instance of this type =>
				Type derivedClass = SubClassAssembly.GetType(SubClassName);
				// Invoke a static method to create this instance - this method MUST be defined in the derived class. 
				// Failure to define this will result in the method being called on the base class only and this will break attribute
				// exentions, which are key to the AOM framework
				newObject = derivedClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EndpointCommandParameterCollection;
			}
			else
			{
				newObject = new EndpointCommandParameterCollection(false);
				if ( newObject != null)
				{
					// Index stored in system - property name as per schema
					string indexName = "";
					// indexName is empty, so this block never runs and no index is set up.
					if(indexName.Length > 0)
					{
						// If our key is an enum, we need to be able to pass the enum value to the index so we can sort
						// it successfully. Therefore, we pass in the schema enum definition as this holds the value
						AomCommonBase aomEnum = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy("Brisafen.AM.EndpointCommandParameter", "", out aomEnum);
						PropertyInfo indexProperty = typeof(EndpointCommandParameter).GetProperty("");
						newObject.Indexes[""] = new AomIndex("", indexProperty.PropertyType, newObject, aomEnum);
						newObject.m_indexProperty = indexName;
					}
				}
			}
			#endregion
			if (newObject == null)
			{
				throw (new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection"));
			}
			#region InitializeFollowingFactory

			#endregion InitializeFollowingFactory

			newObject.Reset();
			return newObject;
		}

		/// <summary>
		/// Loads this object - returns an instance of an AM.EndpointCommandParameterCollection class
		/// </summary>
		public static EndpointCommandParameterCollection ManufactureInstance(bool isViewArray)
		{
			EndpointCommandParameterCollection newObject = null;

			#region Try to find a derived class
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{					
				// A derived class exists, so create an instance of this type =>
				Type derivedClass = SubClassAssembly.GetType(SubClassName);
				// Invoke a static method to create this instance - this method MUST be defined in the derived class. 
				// Failure to define this will result in the method being called on the base class only and this will break attribute
				// exentions, which are key to the AOM framework
				newObject = derivedClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as EndpointCommandParameterCollection;
			}
			else
			{
				// Unlike the parameterless overload, this one never checks for an index.
				newObject = new EndpointCommandParameterCollection(isViewArray);
			}
			#endregion
			if (newObject == null)
			{
				throw (new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection"));
			}
			#region InitializeFollowingFactory

			#endregion InitializeFollowingFactory

			newObject.Reset();
			return newObject;
		}
		#endregion Constructors

		#region Public Methods
		
		/// <summary>
		/// Called by the array base to create elements, so a derived parameter type set through the
		/// static fields is used here too.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return EndpointCommandParameter.ManufactureInstance();
		}	
		#endregion Public Methods
		
		#region Public Properties
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{ 
			get { return "AM.EndpointCommandParameterCollection"; } 
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{ 
			get { return AMSchema.Definition; } 
		}
		/// <summary>
		/// Indexer to access the collection by ordinal based index   
		/// </summary>
		public EndpointCommandParameter this[int index]
		{
			get
			{
				return (EndpointCommandParameter) m_collection[index];
			}
			// This indexer writes straight into the list and raises no change events or
			// transactions, unlike the property setters.
			set
			{
				m_collection[index] = value;
			}
		}

		#endregion Public Properties

		#region Public Events

		#endregion Public Events

		#region ToString
		/// <summary>
		/// Overrides ToString() returns the representation of the current object as an XML string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion ToString

	}
}
