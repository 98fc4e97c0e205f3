/*
 * Holds typed lists of RuleItem objects for the AOM schema in m_collection, which the protected
 * constructor creates. Callers get instances only through the two ManufactureInstance factories.
 * These can hand creation to a subclass named by the static SubClassAssembly and SubClassName
 * pair, and they Reset the result before returning it. Elements are made through RuleItem's own
 * factory, and the indexer reads and writes the list as RuleItem.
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

	#region Class RuleItemCollection
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.RuleItemCollection")]
	public class RuleItemCollection : AomArray<RuleItem>
	{
		#region variables and things
		/// <summary>
		/// Matches what AomSchemaClassName returns and what the class attribute declares, so keep
		/// all three in step.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.RuleItemCollection";

		/// <summary>
		/// Both must be set, with a non-empty name, before the factories build the subclass instead
		/// of this class; being static, one setting affects every later call.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		#endregion
		
		#region constructor/destructor
		
		protected RuleItemCollection (bool isViewArray) : base(isViewArray) 
		{
			m_collection = new List<RuleItem>();
		}
		
		
		/// <summary>
		/// Behaves like ManufactureInstance(false): both branches use false as the view-array flag.
		/// </summary>
		public static RuleItemCollection ManufactureInstance ()
		{
			RuleItemCollection rtnValue = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClass = SubClassAssembly.GetType(SubClassName);	
				//Manufacture an instance of the concrete sub-class via reflection
				rtnValue = (subClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as RuleItemCollection);
			}
			else
			{
				rtnValue = new RuleItemCollection(false);
				string indexProperty = "";
				if (rtnValue != null && indexProperty.Length > 0)
				{
					AomCommonBase definingSchemaTypeDefinition = null;
					AMSchema.Definition.IsIndexInInheritanceHierarchy ("Brisafen.AM.RuleItem", "", out definingSchemaTypeDefinition);
					System.Reflection.PropertyInfo propInfo = typeof(RuleItem).GetProperty("");
					rtnValue.Indexes[""] = new AomIndex ("", propInfo.PropertyType, rtnValue, definingSchemaTypeDefinition); 
					rtnValue.m_indexProperty = indexProperty;
				}
			}
			
			
			
			
			
			// A subclass factory that returns something other than a RuleItemCollection also ends
			// here, since the as cast gives null.
			if (rtnValue == null)
				throw new AomApplicationException ("ERROR: Failed to create an instance of class RuleItemCollection");
			rtnValue.Reset();
			return rtnValue;
		}
		
		public static RuleItemCollection ManufactureInstance (bool isViewArray)
		{
			RuleItemCollection rtnValue = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClass = SubClassAssembly.GetType(SubClassName);	
				//Manufacture an instance of the concrete sub-class via reflection
				rtnValue = (subClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as RuleItemCollection);
			}
			else
			{
				rtnValue = new RuleItemCollection(isViewArray);
			}
			
			
			
			
			if (rtnValue == null)
				throw new AomApplicationException ("ERROR: Failed to create an instance of class RuleItemCollection");
			rtnValue.Reset();
			return rtnValue;
		}
		
		/// <summary>
		/// Delegating to RuleItem.ManufactureInstance means RuleItem's own subclass settings also
		/// decide the element type.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()	{ return RuleItem.ManufactureInstance();	}
		
		#endregion 
		
		#region properties
		
			
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.RuleItemCollection"; }
		}
			
			
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		
	
		/// <summary>
		/// Hides the base indexer to return RuleItem; the setter assigns straight into m_collection
		/// with no events or transaction calls, and an index outside 0..Count-1 throws from the
		/// List.
		/// </summary>
		public new RuleItem this[int index]			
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
