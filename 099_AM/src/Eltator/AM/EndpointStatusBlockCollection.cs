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
	/// Array of EndpointStatusBlock objects. Instances come only from the static
	/// ManufactureInstance methods, which may swap in a registered subclass.
	/// </summary>
	[Serializable]		
	[AomXmlClass(FullyQualifiedName= "AM.EndpointStatusBlockCollection")]
	public class EndpointStatusBlockCollection : AomArray<EndpointStatusBlock> {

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
		protected EndpointStatusBlockCollection(bool isViewArray) : base (isViewArray){
			m_collection = new List<EndpointStatusBlock>();
		}

		/// <summary>
		/// This is a static factory method that manufactures AOM object instances
		/// </summary>
		/// <returns></returns>
		public static EndpointStatusBlockCollection ManufactureInstance()
		{
			EndpointStatusBlockCollection returnValue = null; // the manufactured instance
		
			// this is the sub-class to create instead of this one if the sub class
			// was registered with the ManufactureAom object.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The registered subclass must expose a static ManufactureInstance(bool). The
				// parameterless overload always asks it for a non-view array by passing false.
				returnValue = (EndpointStatusBlockCollection) SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {  false  });
				if (returnValue == null)
				{
				}
			}
			else
			{
				// Without a registered subclass, this overload always builds a non-view array.
				returnValue = new EndpointStatusBlockCollection(false);		
			
				if (returnValue != null) 
				{
					// The index property name is empty, so the block below never runs and no index
					// is created.
					string indexProperty = "";
					if (indexProperty.Length > 0) {
						AomCommonBase CommonBase = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy("Eltator.AM.EndpointStatusBlock", "", out CommonBase);
						System.Reflection.PropertyInfo pi = typeof(EndpointStatusBlock).GetProperty("");
						returnValue.Indexes[""] = new AomIndex("", pi.PropertyType, returnValue,CommonBase);								
						returnValue.m_indexProperty = indexProperty;
					}
				
				}	
			}

			// Both branches fall through here, so a subclass factory that returns null surfaces as
			// an AomApplicationException rather than a null result.
			if (returnValue == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlockCollection");
			}
			// Reset runs on every instance, including a subclass instance, before it is handed
			// out.
			returnValue.Reset();
			return returnValue;
		}


		/// <summary>
		/// This is a static factory method that manufactures AOM object instances
		/// </summary>
		/// <returns></returns>
		public static EndpointStatusBlockCollection ManufactureInstance(bool isViewArray)
		{
			EndpointStatusBlockCollection returnValue = null; // the manufactured instance
		
			// this is the sub-class to create instead of this one if the sub class
			// was registered with the ManufactureAom object.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Unlike the parameterless overload, this passes the caller's isViewArray through
				// to the subclass factory.
				returnValue = (EndpointStatusBlockCollection) SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {  isViewArray  });
				if (returnValue == null)
				{
				}
			}
			else
			{
				returnValue = new EndpointStatusBlockCollection(isViewArray);		
			}

			if (returnValue == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlockCollection");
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
		    // Elements built by the base array go through EndpointStatusBlock's factory, so its
		    // subclass registration applies to them too.
		    return EndpointStatusBlock.ManufactureInstance();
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
				// Must stay identical to AomStaticSchemaClassName.
				return "AM.EndpointStatusBlockCollection";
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
		public static string AomStaticSchemaClassName = "AM.EndpointStatusBlockCollection";
		#endregion

		/// <summary>
		/// This indexer provides direct access to items in the collection
		/// </summary>
		public EndpointStatusBlock this[int index] 
		{
			get 
			{
				// Indexes straight into the backing list. An out-of-range index throws
				// ArgumentOutOfRangeException, and the setter raises no change events and opens no
				// transaction.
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
