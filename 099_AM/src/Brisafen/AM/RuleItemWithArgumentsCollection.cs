/*
 * Builds typed lists whose elements are RuleItemWithArguments, the RuleItem subclass that adds
 * argument fields. Creation flows through the static ManufactureInstance factories, which pass the
 * view-array flag either to this class's protected constructor or, by reflection, to a configured
 * subclass. Each new list is Reset before it is handed out. Elements come from
 * RuleItemWithArguments.ManufactureInstance, and the indexer gives typed access to the underlying
 * List.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;


//This is an automatically generated file, so don't manually edit this file since it will likely be overwritten
namespace Brisafen.AM
{

	#region Class RuleItemWithArgumentsCollection
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.RuleItemWithArgumentsCollection")]
	public class RuleItemWithArgumentsCollection : AomArray<RuleItemWithArguments>
	{
		#region variables and things
		/// <summary>
		/// Must equal the string AomSchemaClassName returns and the FullyQualifiedName on the class
		/// attribute.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.RuleItemWithArgumentsCollection";

		/// <summary>
		/// Shared by every caller: once SubClassAssembly and a non-empty SubClassName are set, all
		/// later factory calls build that subclass.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		#endregion
		
		#region constructor/destructor
		
		/// <summary>
		/// The flag goes to the AomArray base; m_collection is created here so a new list starts
		/// empty.
		/// </summary>
		protected RuleItemWithArgumentsCollection (bool isViewArray) : base(isViewArray) 
		{
			m_collection = new List<RuleItemWithArguments>();
		}
		
		
		/// <summary>
		/// With no subclass configured this creates a non-view list; with one, it calls the
		/// subclass's ManufactureInstance with the single argument false.
		/// </summary>
		public static RuleItemWithArgumentsCollection ManufactureInstance ()
		{
			RuleItemWithArgumentsCollection rtnValue = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClass = SubClassAssembly.GetType(SubClassName);	
				//Manufacture an instance of the concrete sub-class via reflection
				rtnValue = (subClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as RuleItemWithArgumentsCollection);
			}
			else
			{
				rtnValue = new RuleItemWithArgumentsCollection(false);
				string indexProperty = "";
				if (rtnValue != null && indexProperty.Length > 0)
				{
					AomCommonBase definingSchemaTypeDefinition = null;
					AMSchema.Definition.IsIndexInInheritanceHierarchy ("Brisafen.AM.RuleItemWithArguments", "", out definingSchemaTypeDefinition);
					System.Reflection.PropertyInfo propInfo = typeof(RuleItemWithArguments).GetProperty("");
					rtnValue.Indexes[""] = new AomIndex ("", propInfo.PropertyType, rtnValue, definingSchemaTypeDefinition); 
					rtnValue.m_indexProperty = indexProperty;
				}
			}
			
			
			
			
			
			if (rtnValue == null)
				throw new AomApplicationException ("ERROR: Failed to create an instance of class RuleItemWithArgumentsCollection");
			rtnValue.Reset();
			return rtnValue;
		}
		
		/// <summary>
		/// For example, with SubClassName set to a type in SubClassAssembly,
		/// ManufactureInstance(true) invokes that type's ManufactureInstance(true) and keeps the
		/// result only if it casts to this class.
		/// </summary>
		public static RuleItemWithArgumentsCollection ManufactureInstance (bool isViewArray)
		{
			RuleItemWithArgumentsCollection rtnValue = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClass = SubClassAssembly.GetType(SubClassName);	
				//Manufacture an instance of the concrete sub-class via reflection
				rtnValue = (subClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as RuleItemWithArgumentsCollection);
			}
			else
			{
				rtnValue = new RuleItemWithArgumentsCollection(isViewArray);
			}
			
			
			
			
			// Reached when the reflective call returns an object of another type, because the as
			// cast then yields null.
			if (rtnValue == null)
				throw new AomApplicationException ("ERROR: Failed to create an instance of class RuleItemWithArgumentsCollection");
			rtnValue.Reset();
			return rtnValue;
		}
		
		/// <summary>
		/// Elements follow the subclass redirection set on RuleItemWithArguments, not on this
		/// collection.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()	{ return RuleItemWithArguments.ManufactureInstance();	}
		
		#endregion 
		
		#region properties
		
			
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.RuleItemWithArgumentsCollection"; }
		}
			
			
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		
	
		/// <summary>
		/// Returns elements typed as RuleItemWithArguments; setting writes directly into the List
		/// without raising events.
		/// </summary>
		public new RuleItemWithArguments this[int index]			
		{
			get { return m_collection[index];		}
			set	{	m_collection[index] = value;	}
		}
		
		#endregion
				
		#region General Methods
		public override string ToString()	{ return this.Xml; }
		#endregion
	}
	#endregion

}
