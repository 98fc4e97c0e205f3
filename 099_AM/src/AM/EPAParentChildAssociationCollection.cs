/*
 * Provides a typed array of EPAParentChildAssociation items on top of the Aom array base, backed
 * by a List assigned in the constructor. The parameterless factory always builds a non-view array,
 * while the overload passes its isViewArray flag through. Either factory may hand creation to a
 * subclass by reflection, and both call Reset. The base array gets new elements through
 * ManufactureElementInstance, which uses the association's own factory.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

namespace AM
{
	[System.Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.EPAParentChildAssociationCollection")]
	public class EPAParentChildAssociationCollection: ValroTro.Aom.Generic.AomArray<EPAParentChildAssociation>
	{
		#region Object Creation
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// The view flag goes to the base class, and m_collection is then set to a List of the
		/// element type, so the indexer's direct list access is typed.
		/// </summary>
		protected EPAParentChildAssociationCollection(bool isViewArray) : base(isViewArray)
		{
			// Manufacture a strongly typed collection
			m_collection = new List<EPAParentChildAssociation>();
		}
		public static new EPAParentChildAssociationCollection ManufactureInstance()
		{
			EPAParentChildAssociationCollection manufacturedObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// The subclass factory is invoked with a single false argument, so reflection
				// binds to a ManufactureInstance that takes one bool.
				manufacturedObject = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false}) as EPAParentChildAssociationCollection;
			}
			else
			{
				manufacturedObject = new EPAParentChildAssociationCollection(false);

				if (manufacturedObject != null)
				{
					string primaryIndex = "";
					if (primaryIndex.Length > 0)
					{
						ValroTro.Aom.Schema.Structures.AomCommonBase commonBaseObject = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy("AM.EPAParentChildAssociation", "", out commonBaseObject );
						PropertyInfo idxProperty = typeof(EPAParentChildAssociation).GetProperty("");
						manufacturedObject.Indexes[""] = new ValroTro.Aom.Generic.AomIndex( "",  idxProperty.PropertyType, (ValroTro.Aom.Generic.IAomArray)manufacturedObject, commonBaseObject); 
						manufacturedObject.m_indexProperty = primaryIndex;
					} 
				} 
			}
			if (manufacturedObject == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociationCollection");
			}
			// Reset runs on the new collection whichever branch created it.
			manufacturedObject.Reset();
			return manufacturedObject;
		}
		public static EPAParentChildAssociationCollection ManufactureInstance(bool isViewArray)
		{
			EPAParentChildAssociationCollection manufacturedObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// The caller's isViewArray flag is passed unchanged to the subclass factory.
				manufacturedObject = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {isViewArray}) as EPAParentChildAssociationCollection;
			}
			else
			{
				manufacturedObject = new EPAParentChildAssociationCollection(isViewArray);
			}
			if (manufacturedObject == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociationCollection");
			}
			manufacturedObject.Reset();
			return manufacturedObject;
		}
		protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
		{
			// Elements created by the base array go through the association factory, so subclass
			// redirection and Reset apply to them.
			return EPAParentChildAssociation.ManufactureInstance();
		}

		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.EPAParentChildAssociationCollection"; }
		}

		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		#endregion
		public EPAParentChildAssociation this[int index]
		{
			get
			{
				// The indexer goes straight to the list. It raises no change events and makes no
				// ownership check, and an out-of-range index throws from List.
				return m_collection[index];
			}
			set
			{
				m_collection[index] = value;
			}
		}

		#region ToString
		public override string ToString()
		{
			return Xml;
		}
		#endregion
		public static new string AomStaticSchemaClassName = "AM.EPAParentChildAssociationCollection";

	}	// Class EPAParentChildAssociationCollection
}	// Namespace AM
