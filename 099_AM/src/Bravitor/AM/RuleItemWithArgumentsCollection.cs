using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
	/// <summary>
	/// DO NOT MODIFY THIS FILE.
	/// 
	/// This code is code generated and will be overwritten on the next code generation.
	/// 
	/// This class provides the basic logic for a AM.RuleItemWithArgumentsCollection collection.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.RuleItemWithArgumentsCollection")]
	public class RuleItemWithArgumentsCollection : AomArray<RuleItemWithArguments>
	{
		// This member specifies the assembly that contains the subclass definition for the SubClass named SubClassName.
		public static System.Reflection.Assembly SubClassAssembly;

		// This member specifies the fully qualified path to the SubClass to use for automatically instantiated RuleItemWithArgumentsCollection objects
		public static string SubClassName;

		/// <summary>
		/// This constructor is not supported
		/// This stops a user creating a RuleItemWithArgumentsCollection without using ManufactureInstance.
		/// </summary>
		protected RuleItemWithArgumentsCollection(bool isViewArray) : base(isViewArray)
		{
		// The constructor replaces the backing list with an empty typed list, which the indexer
		// accesses directly.
		m_collection = new List<RuleItemWithArguments>();
		}

		/// <summary>
		/// This method is used to automatically instantiate RuleItemWithArgumentsCollection objects.
		/// This method will check if a SubClassName is specified and then use reflection
		/// to instantiate the subclass;
		/// </summary>
		/// <returns>
		/// The RuleItemWithArgumentsCollection object instance created using the current SubClassAssembly and SubClassName.
		/// </returns>
		public static RuleItemWithArgumentsCollection ManufactureInstance()
		{
			RuleItemWithArgumentsCollection RuleItemWithArgumentsCollectionInstance = null;
			// Check if the SubClassName has been specified - if yes and reflection to call the static ManufactureInstance method on the class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Unless there is a error - this should always create an instance since its a subclass of the current class.
				System.Type RuleItemWithArgumentsCollectionType = SubClassAssembly.GetType(SubClassName);
				// This overload passes false, so the configured subclass must declare a static
				// ManufactureInstance(bool).
				object [] objectArray = {false};
				// The "as" cast gives null for a result of the wrong type, and the check below
				// then throws.
				RuleItemWithArgumentsCollectionInstance = RuleItemWithArgumentsCollectionType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,objectArray) as RuleItemWithArgumentsCollection;
			}
			else
			{
				// Just instantiate an instance of the base class since the SubClassName has not been configured.
				RuleItemWithArgumentsCollectionInstance = new RuleItemWithArgumentsCollection(false);
				if (RuleItemWithArgumentsCollectionInstance != null)
				{
					string IndexTemp;
					IndexTemp = "";
					if (IndexTemp.Length > 0)
					{
						AomCommonBase IxObject = null;
						Bravitor.AMSchema.Definition.IsIndexInInheritanceHierarchy("Bravitor.AM.RuleItemWithArguments", "", out IxObject);
						PropertyInfo IpInfTemp = typeof(RuleItemWithArguments).GetProperty("");
						RuleItemWithArgumentsCollectionInstance.Indexes[""] = new AomIndex("",IpInfTemp.PropertyType, RuleItemWithArgumentsCollectionInstance, IxObject);
						RuleItemWithArgumentsCollectionInstance.m_indexProperty = IndexTemp;
					}
				}
			}
			// This check covers a null or wrongly typed result, so callers never receive null.
			if (RuleItemWithArgumentsCollectionInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemWithArgumentsCollection");
			}

			// Reset the instance ready for use.
			RuleItemWithArgumentsCollectionInstance.Reset();
			// Reset runs whichever branch created the instance.
			return RuleItemWithArgumentsCollectionInstance;
		}

		/// <summary>
		/// This method is used to automatically instantiate RuleItemWithArgumentsCollection objects.
		/// This method will check if a SubClassName is specified and then use reflection
		/// to instantiate the subclass;
		/// </summary>
		/// <param name='isViewArray'>
        /// this param defines if this is a collection that is defined to only return a subset of results and so should throw an exception on validation
		/// </param>
		/// <returns>
		/// The RuleItemWithArgumentsCollection object instance created using the current SubClassAssembly and SubClassName.
		/// </returns>
		public static RuleItemWithArgumentsCollection ManufactureInstance(bool isViewArray)
		{
			RuleItemWithArgumentsCollection RuleItemWithArgumentsCollectionInstance = null;
			// Check if the SubClassName has been specified - if yes and reflection to call the static ManufactureInstance method on the class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Unless there is a error - this should always create an instance since its a subclass of the current class.
				System.Type RuleItemWithArgumentsCollectionType = SubClassAssembly.GetType(SubClassName);
				// The caller's isViewArray is forwarded unchanged to the subclass factory.
				object [] objectArray = {isViewArray};
				RuleItemWithArgumentsCollectionInstance = RuleItemWithArgumentsCollectionType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,objectArray) as RuleItemWithArgumentsCollection;
			}
			else
			{
				// Just instantiate an instance of the base class since the SubClassName has not been configured.
				RuleItemWithArgumentsCollectionInstance = new RuleItemWithArgumentsCollection(isViewArray);
			}
			if (RuleItemWithArgumentsCollectionInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemWithArgumentsCollection");
			}

			// Reset the instance ready for use.
			RuleItemWithArgumentsCollectionInstance.Reset();
			// Reset runs on both branches before the instance is returned.
			return RuleItemWithArgumentsCollectionInstance;
		}

		/// <summary>
		/// This member overrides AomArray
		/// </summary>
		/// <returns>
		/// Returns a new instance of AomObjectBase
		/// </returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements are created through RuleItemWithArguments.ManufactureInstance, so that
			// class's own SubClassAssembly and SubClassName decide the element type.
			return RuleItemWithArguments.ManufactureInstance() as AomObjectBase;
		}

		/// <summary>
		/// This member overrides AomObject
		/// </summary>
		[Category("Aom Schema Definition"),]
		public override string AomSchemaClassName
		{
			get { 
	return "AM.RuleItemWithArgumentsCollection";
	
	}
		}

		/// <summary>
		/// This member overrides AomObject
		/// </summary>
		[Category("Aom Schema Definition"),]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return Bravitor.AMSchema.Definition; }
		}

		/// <summary>
		/// This member provides access to the array elements as a subclass of RuleItemWithArguments.
		/// </summary>
		public RuleItemWithArguments this[int index]
		{			
			get {
				// The indexer accesses the list directly. It raises no events and opens no
				// transaction. An index out of range throws ArgumentOutOfRangeException, and the
				// setter accepts null.
				return m_collection[index];
			}
			set { 
				m_collection[index] = value;
			}
		}

		/// <summary>
		/// This field defines the static schema name of this AomObject
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.RuleItemWithArgumentsCollection";

		/// <summary>
		/// This member overrides AomObjectBase
		/// </summary>
		/// <returns>
		/// An Xml string
		/// </returns>
		public override string ToString()
		{
			// ToString returns the serialized XML of the whole collection, including every
			// element.
			return this.Xml;	
		}
	}
}
