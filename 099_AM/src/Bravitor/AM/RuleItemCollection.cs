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
	/// This class provides the basic logic for a AM.RuleItemCollection collection.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.RuleItemCollection")]
	public class RuleItemCollection : AomArray<RuleItem>
	{
		// This member specifies the assembly that contains the subclass definition for the SubClass named SubClassName.
		public static System.Reflection.Assembly SubClassAssembly;

		// This member specifies the fully qualified path to the SubClass to use for automatically instantiated RuleItemCollection objects
		public static string SubClassName;

		/// <summary>
		/// This constructor is not supported
		/// This stops a user creating a RuleItemCollection without using ManufactureInstance.
		/// </summary>
		protected RuleItemCollection(bool isViewArray) : base(isViewArray)
		{
		// The constructor replaces the backing list with an empty typed list. The indexer below
		// reads and writes this list directly.
		m_collection = new List<RuleItem>();
		}

		/// <summary>
		/// This method is used to automatically instantiate RuleItemCollection objects.
		/// This method will check if a SubClassName is specified and then use reflection
		/// to instantiate the subclass;
		/// </summary>
		/// <returns>
		/// The RuleItemCollection object instance created using the current SubClassAssembly and SubClassName.
		/// </returns>
		public static RuleItemCollection ManufactureInstance()
		{
			RuleItemCollection RuleItemCollectionInstance = null;
			// Check if the SubClassName has been specified - if yes and reflection to call the static ManufactureInstance method on the class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Unless there is a error - this should always create an instance since its a subclass of the current class.
				System.Type RuleItemCollectionType = SubClassAssembly.GetType(SubClassName);
				// This overload passes false, so the configured subclass must declare a static
				// ManufactureInstance(bool) rather than a parameterless one.
				object [] objectArray = {false};
				// The "as" cast gives null for a result of the wrong type, and the check below
				// then throws.
				RuleItemCollectionInstance = RuleItemCollectionType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,objectArray) as RuleItemCollection;
			}
			else
			{
				// Just instantiate an instance of the base class since the SubClassName has not been configured.
				RuleItemCollectionInstance = new RuleItemCollection(false);
				if (RuleItemCollectionInstance != null)
				{
					string IndexTemp;
					IndexTemp = "";
					if (IndexTemp.Length > 0)
					{
						AomCommonBase IxObject = null;
						Bravitor.AMSchema.Definition.IsIndexInInheritanceHierarchy("Bravitor.AM.RuleItem", "", out IxObject);
						PropertyInfo IpInfTemp = typeof(RuleItem).GetProperty("");
						RuleItemCollectionInstance.Indexes[""] = new AomIndex("",IpInfTemp.PropertyType, RuleItemCollectionInstance, IxObject);
						RuleItemCollectionInstance.m_indexProperty = IndexTemp;
					}
				}
			}
			// This check covers a null or wrongly typed result from the reflected factory, so
			// callers never receive null.
			if (RuleItemCollectionInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemCollection");
			}

			// Reset the instance ready for use.
			RuleItemCollectionInstance.Reset();
			// Reset runs whichever branch created the instance.
			return RuleItemCollectionInstance;
		}

		/// <summary>
		/// This method is used to automatically instantiate RuleItemCollection objects.
		/// This method will check if a SubClassName is specified and then use reflection
		/// to instantiate the subclass;
		/// </summary>
		/// <param name='isViewArray'>
        /// this param defines if this is a collection that is defined to only return a subset of results and so should throw an exception on validation
		/// </param>
		/// <returns>
		/// The RuleItemCollection object instance created using the current SubClassAssembly and SubClassName.
		/// </returns>
		public static RuleItemCollection ManufactureInstance(bool isViewArray)
		{
			RuleItemCollection RuleItemCollectionInstance = null;
			// Check if the SubClassName has been specified - if yes and reflection to call the static ManufactureInstance method on the class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Unless there is a error - this should always create an instance since its a subclass of the current class.
				System.Type RuleItemCollectionType = SubClassAssembly.GetType(SubClassName);
				// The caller's isViewArray is forwarded unchanged to the subclass factory, which
				// must accept a single bool.
				object [] objectArray = {isViewArray};
				RuleItemCollectionInstance = RuleItemCollectionType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,objectArray) as RuleItemCollection;
			}
			else
			{
				// Just instantiate an instance of the base class since the SubClassName has not been configured.
				RuleItemCollectionInstance = new RuleItemCollection(isViewArray);
			}
			if (RuleItemCollectionInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemCollection");
			}

			// Reset the instance ready for use.
			RuleItemCollectionInstance.Reset();
			// Reset runs on both branches before the instance is returned.
			return RuleItemCollectionInstance;
		}

		/// <summary>
		/// This member overrides AomArray
		/// </summary>
		/// <returns>
		/// Returns a new instance of AomObjectBase
		/// </returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements are created through RuleItem.ManufactureInstance, so RuleItem's own
			// SubClassAssembly and SubClassName decide the element type, not this collection's.
			return RuleItem.ManufactureInstance() as AomObjectBase;
		}

		/// <summary>
		/// This member overrides AomObject
		/// </summary>
		[Category("Aom Schema Definition"),]
		public override string AomSchemaClassName
		{
			get { 
	return "AM.RuleItemCollection";
	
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
		/// This member provides access to the array elements as a subclass of RuleItem.
		/// </summary>
		public RuleItem this[int index]
		{			
			get {
				// The indexer accesses the list directly. It raises no change events and opens no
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
		public static string AomStaticSchemaClassName = "AM.RuleItemCollection";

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
