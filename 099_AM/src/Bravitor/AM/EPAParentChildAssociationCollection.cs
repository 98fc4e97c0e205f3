/*
 * Holds an ordered list of EPAParentChildAssociation elements on top of AomArray, passing an
 * isViewArray flag to the base constructor. The two ManufactureInstance overloads either delegate
 * to a subclass factory or call the protected constructor, and both Reset the result.
 * ManufactureElementInstance supplies new elements through the element class's own factory.
 */
namespace Bravitor.AM
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Serialization.Attributes;

	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.EPAParentChildAssociationCollection")]

	public class EPAParentChildAssociationCollection : AomArray<EPAParentChildAssociation>
	{
		#region Static
	    static public System.Reflection.Assembly SubClassAssembly = null;
		static public string SubClassName = null;
		static public string AomStaticSchemaClassName = "AM.EPAParentChildAssociationCollection";
		#endregion

		#region Constructor
		/// <summary>
		/// The backing List is created after the base constructor has run, and it is what the
		/// indexer reads and writes.
		/// </summary>
		protected EPAParentChildAssociationCollection(bool isViewArray):base( isViewArray)
		{
            m_collection = new System.Collections.Generic.List<EPAParentChildAssociation>();
		}
		#endregion

        #region Manufacturing
		/// <summary>
		/// Behaves like the overload below called with false; a subclass type is invoked through a
		/// one-argument ManufactureInstance that receives false.
		/// </summary>
		static public EPAParentChildAssociationCollection ManufactureInstance()
		{
			EPAParentChildAssociationCollection tRetVal =null;
		    if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
		    {
			    Type tType = SubClassAssembly.GetType(SubClassName);
				// Passing one boxed argument makes InvokeMember look for a one-parameter
				// ManufactureInstance on the subclass type.
				object[] lArgs = new object[1] {(object) false};
			    tRetVal = tType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,lArgs) as EPAParentChildAssociationCollection;
		    }
		    else
		    {
			    tRetVal = new EPAParentChildAssociationCollection(false);
				if(tRetVal != null)
				{
					string lIndexProperty = "";
					if(lIndexProperty.Length > 0)
					{
						AomCommonBase lParentStaticAomClass= null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy("Bravitor.AM.EPAParentChildAssociation", "", out lParentStaticAomClass);
	
						PropertyInfo lIndexPi = typeof(EPAParentChildAssociation).GetProperty("");
							
						tRetVal.Indexes[""] = new AomIndex("",lIndexPi.PropertyType, tRetVal, lParentStaticAomClass);
						
						tRetVal.m_indexProperty = lIndexProperty;		
					}
				}
		    }
		    if(tRetVal == null)
		    {
			    throw new AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociationCollection");        
		    }
			tRetVal.Reset();
		    return tRetVal;
		}

		/// <summary>
		/// Passes isViewArray unchanged to either the subclass factory or the constructor.
		/// </summary>
		static public EPAParentChildAssociationCollection ManufactureInstance(bool isViewArray)
		{
			EPAParentChildAssociationCollection tRetVal =null;
		    if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
		    {
			    Type tType = SubClassAssembly.GetType(SubClassName);
				object[] lArgs = new object[1] {(object) isViewArray};
			    tRetVal = tType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,lArgs) as EPAParentChildAssociationCollection;
		    }
		    else
		    {
			    tRetVal = new EPAParentChildAssociationCollection(isViewArray);
		    }
		    if(tRetVal == null)
		    {
			    throw new AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociationCollection");        
		    }
			tRetVal.Reset();
		    return tRetVal;
		}
		#endregion
			
        #region Abstract Factory methods
        protected override AomObjectBase ManufactureElementInstance()
		{
			// Any subclass redirection set on EPAParentChildAssociation therefore also applies to
			// elements created this way.
			return EPAParentChildAssociation.ManufactureInstance();
		}
        #endregion

		#region Overidden accessors
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPAParentChildAssociationCollection";
			}
		}

 		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
     		}
		}
		#endregion

		#region Accessors
   		/// <summary>
   		/// Reads and writes m_collection directly. An index outside 0..Count-1 throws
   		/// ArgumentOutOfRangeException from List, and unlike the EPAInfo setters, assignment raises
   		/// no change event, checks no ownership and makes no subscription.
   		/// </summary>
   		public EPAParentChildAssociation this[int index]
        {
            get
            {
				return  m_collection[index];
			}
            set
            {
				m_collection[index] = value;
			}
        }
		#endregion

		#region Public methods
		public override string ToString()
		{
			// Returns the inherited Xml form of the collection.
			return Xml;
		}
		#endregion
	}
}
