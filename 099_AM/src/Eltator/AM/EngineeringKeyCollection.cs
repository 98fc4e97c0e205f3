using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using System.Data.SqlClient;
using System.ComponentModel;

namespace Eltator.AM
{
	/// <summary>
	/// Array of EngineeringKey objects. Instances come only from the static factories, which may
	/// swap in a registered subclass.
	/// </summary>
	[Serializable]		
	[AomXmlClass(FullyQualifiedName= "AM.EngineeringKeyCollection")]
	public class EngineeringKeyCollection : AomArray<EngineeringKey> {

		/// <summary>
		/// This property gets or sets the assembly that contains the sub-class to be used by the
		/// ManufactureInstance() methods
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly  = null;

		/// <summary>
		/// This property gets or sets the name of the sub-class to be used by the ManufactureInstance() methods
		/// </summary>
		public static string SubClassName = null;


		/// <summary>
		/// This method is protected to ensure that derived classes provide a ManufactureInstance method
		/// Use the static ManufactureInstance on this class instead.
		/// </summary>
		protected EngineeringKeyCollection(bool isViewArray) : base (isViewArray){
			m_collection = new List<EngineeringKey>();
		}

		/// <summary>
		/// This is a static factory method that manufactures AOM object instances
		/// </summary>
		/// <returns></returns>
		public static EngineeringKeyCollection ManufactureInstance()
		{
			EngineeringKeyCollection returnValue = null; // the manufactured instance
		
			// this is the sub-class to create instead of this one if the sub class
			// was registered with the ManufactureAom object.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The parameterless overload always requests a non-view array from the subclass
				// factory.
				returnValue = (EngineeringKeyCollection) SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {  false  });
				if (returnValue == null)
				{
				}
			}
			else
			{
				returnValue = new EngineeringKeyCollection(false);		
			
				if (returnValue != null) 
				{
					// The index property name is empty, so no index is ever built here.
					string indexProperty = "";
					if (indexProperty.Length > 0) {
						AomCommonBase CommonBase = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy("Eltator.AM.EngineeringKey", "", out CommonBase);
						System.Reflection.PropertyInfo pi = typeof(EngineeringKey).GetProperty("");
						returnValue.Indexes[""] = new AomIndex("", pi.PropertyType, returnValue,CommonBase);								
						returnValue.m_indexProperty = indexProperty;
					}
				
				}	
			}

			// A subclass factory returning null ends up here and throws AomApplicationException.
			if (returnValue == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EngineeringKeyCollection");
			}
			returnValue.Reset();
			return returnValue;
		}


		/// <summary>
		/// This is a static factory method that manufactures AOM object instances
		/// </summary>
		/// <returns></returns>
		public static EngineeringKeyCollection ManufactureInstance(bool isViewArray)
		{
			EngineeringKeyCollection returnValue = null; // the manufactured instance
		
			// this is the sub-class to create instead of this one if the sub class
			// was registered with the ManufactureAom object.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// This overload forwards isViewArray to the subclass factory unchanged.
				returnValue = (EngineeringKeyCollection) SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {  isViewArray  });
				if (returnValue == null)
				{
				}
			}
			else
			{
				returnValue = new EngineeringKeyCollection(isViewArray);		
			}

			if (returnValue == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EngineeringKeyCollection");
			}
			returnValue.Reset();
			return returnValue;
		}


        /// <summary>
        /// Manufactures and instance of the array element type
	    /// </summary>
	    /// <returns></returns>
	    protected override AomObjectBase ManufactureElementInstance()
	    {
		    // Elements are created through EngineeringKey's factory, so its subclass registration
		    // applies.
		    return EngineeringKey.ManufactureInstance();
	    }		


		#region AOM SCHEMA DEFINITION PROPERTIES
	

		/// <summary>
		/// This property returns the fully qualified name of the AOM class that this instance represents
		/// </summary>
		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]

		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EngineeringKeyCollection";
			}
		}

		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		/// <summary>
		/// This property returns the complete schema definition in which this class is defined.
		/// </summary>
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get 
			{
				return Eltator.AMSchema.Definition;
			}
		}

		/// <summary>
		/// This is a public static identifier for the fully qualified name of the Aom class 
		/// that this instance represents. It must be identical to the value returned by the 
		/// AomSchemaClassName property.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.EngineeringKeyCollection";
		#endregion

		/// <summary>
		/// This indexer provides direct access to items in the collection
		/// </summary>
		public EngineeringKey this[int index] 
		{
			get 
			{
				// Reads and writes the backing list directly. An index out of range throws, and
				// the setter raises no change events and opens no transaction.
				return m_collection[index];
			}
			set 
			{
				m_collection[index] = value;
			}
		}

		public override string ToString()
		{
			return Xml;
		}

	}
}
