	/*
	 * Holds an ordered list of EndpointCommandParameter objects as an AomArray, used as the
	 * Parameters child of EndpointCommand. Two factories build it. The parameterless one asks for
	 * a non-view array, the other passes isViewArray through, and both can defer to a run-time
	 * subclass and call Reset. ManufactureElementInstance gives the base class a way to create new
	 * elements, and the int indexer exposes the backing list directly.
	 */
	namespace Seldavo.AM
	{
		using System;
		using System.Xml;
		using System.Reflection;
		using System.Collections.Generic;
		using System.ComponentModel;
		using Microsoft.Win32.SafeHandles;
		using ValroTro.Aom;
		using ValroTro.Aom.Serialization;
		using ValroTro.Aom.Schema;
		using ValroTro.Aom.Schema.Structures;
		using ValroTro.Aom.Events;
		using ValroTro.Aom.Generic;
		using ValroTro.Aom.Transactions;
		using ValroTro.Aom.Serialization.Attributes;

		[Serializable, AomXmlClass(FullyQualifiedName = "AM.EndpointCommandParameterCollection")]
		public class EndpointCommandParameterCollection : AomArray<EndpointCommandParameter>
		{

			public static Assembly SubClassAssembly;
			public static string SubClassName;
			

			protected EndpointCommandParameterCollection(bool isViewArray) : base(isViewArray) 
			{
				// The backing store is a plain List, so elements keep insertion order and index
				// access is zero-based.
				m_collection = new List<EndpointCommandParameter>();
			}

			public static EndpointCommandParameterCollection ManufactureInstance()
			{
				EndpointCommandParameterCollection theInstance = null;
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
				{
					Type t = SubClassAssembly.GetType(SubClassName);
					// Here the subclass factory receives false as its single argument, matching
					// the non-view default used below.
					theInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null,null,new Object[]{false}) as EndpointCommandParameterCollection;
				}
				else
				{
					theInstance = new EndpointCommandParameterCollection(false);	
				}
				if (theInstance == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection");
				}
				theInstance.Reset();
				return theInstance;
			}
			
			public static EndpointCommandParameterCollection ManufactureInstance(bool isViewArray)
			{
				EndpointCommandParameterCollection theInstance = null;
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
				{
					Type t = SubClassAssembly.GetType(SubClassName);
					// The caller's isViewArray is forwarded to the subclass factory as its only
					// argument.
					theInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null,null,new Object[]{isViewArray}) as EndpointCommandParameterCollection;
				}
				else
				{
					theInstance = new EndpointCommandParameterCollection(isViewArray);	
				}
				if (theInstance == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection");
				}
				theInstance.Reset();
				return theInstance;
			}
			
			protected override AomObjectBase ManufactureElementInstance()
			{
				return EndpointCommandParameter.ManufactureInstance();
			}

			// ***************************************************************************

			[ Category("Aom Schema Definition") ]
			public override string AomSchemaClassName {
				 get {
					return "AM.EndpointCommandParameterCollection";
				}
			} 
			
			[ Category("Aom Schema Definition") ]
			public override Definition AomSchemaDefinition {
				get {
					return AMSchema.Definition;
				}
			}


			// ***************************************************************************

			public EndpointCommandParameter this[int index] 
			{	
				get
				{
					// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the
					// list.
					return (EndpointCommandParameter)m_collection[index];
				}
				set
				{
					// The element is written straight into the list; no OnChanging or OnChanged
					// call is made here, unlike the property setters of the element types.
					m_collection[index]=value;
				}
			}
			
			// ***************************************************************************

			public override string ToString() 
			{
				return Xml;
			}

			public static string AomStaticSchemaClassName = "AM.EndpointCommandParameterCollection";
		}
	}
