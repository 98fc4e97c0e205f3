using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.ComponentModel;	// To add attributes
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;

namespace AM
{
	/// <summary>
	/// Represents an instances of class AM.EndpointCommandParameterCollection
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.EndpointCommandParameterCollection")]
	public class EndpointCommandParameterCollection : AomArray<EndpointCommandParameter>
	{
		/// <summary>
		/// Defines the assembly and type name of an external assembly that contains a replacement 
		/// for this class. If the value of both member variables is set to a valid value,
		/// the class EndpointCommandParameterCollection.ManufactureInstance() static method will attempt to create an instance of the specified
		/// type, otherwise an instance of EndpointCommandParameterCollection will be created. This allows you to optionally create descendant classes of
		/// EndpointCommandParameterCollection and EndpointCommandParameterCollection.ManufactureInstance() will create instances of the descendant class instead. This
		/// behaviour also propagates down the AOM object hierarchy to any child objects; if you replace any AOM object with an
		/// descendant class, all instances of the object, and any descendant class, will be converted by AOM.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// Defines the assembly and type name of an external assembly that contains a
		/// replacement for this class. See SubClassAssembly for more information.
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// Implementation of EndpointCommandParameterCollection.AomStaticSchemaClassName. See EndpointCommandParameterCollection.AomStaticSchemaClassName for more information.
		/// </summary>
		public static string AomStaticSchemaClassName  =  "AM.EndpointCommandParameterCollection";






		/// <summary>
		/// Constructor (Protected). Class instances must be created using EndpointCommandParameterCollection.ManufactureInstance(). Please refer to
		/// the method EndpointCommandParameterCollection.ManufactureInstance() for more information.
		/// </summary>
		/// <param name="isViewArray">Provide true if the array is of the 'view' type</param>
		/// <remarks>
		/// This constructor is declared protected to ensure instances are created using a factory method. 
		/// You must create instances of EndpointCommandParameterCollection using the factory method EndpointCommandParameterCollection.ManufactureInstance() and NOT
		/// the 'new' operator. Failure to do so will result in an exception as this constructor cannot
		/// be called.
		/// </remarks>
		protected EndpointCommandParameterCollection(bool isViewArray): base(isViewArray)
		{
			// The backing list is created in the constructor, so the collection is usable as soon
			// as it is constructed.
			m_collection = new System.Collections.Generic.List<EndpointCommandParameter>();
		}

		/// <summary>
		/// This method is overridden by descendant classes to provide instances of the correct type. It may not be called directly.
		/// Please use EndpointCommandParameterCollection.ManufactureInstance() to create instances. This method is overridden by descendant classes to create
		/// instances of the correct type by calling their constructor.
		/// </summary>
		/// <returns>A valid instance of the object EndpointCommandParameterCollection or a descendant class.</returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">The class was unable to create an instance of the specified sub-class. This exception is only thrown when EndpointCommandParameterCollection.SubClassAssembly
		/// and EndpointCommandParameterCollection.SubClassName are set to valid values. Please refer to the documentation of EndpointCommandParameterCollection.SubClassAssembly and EndpointCommandParameterCollection.SubClassName
		/// for more information.</exception>
		public static EndpointCommandParameterCollection ManufactureInstance()
		{
			// Starts null so one check after the branch covers both creation paths.
			EndpointCommandParameterCollection o = null;

			// The sub-class path is taken only when an assembly is set and SubClassName is
			// non-empty.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Called class type
				Type classType = SubClassAssembly.GetType(SubClassName);
				// Always passes false, so this overload yields a non-view collection, and the
				// sub-class must accept one bool argument.
				o = classType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as EndpointCommandParameterCollection;

				if (o == null) {} // Use the else outcome (create an instance of this class)
			}
			else
			{
				// This parameterless overload always builds a non-view array, which is the kind
				// the Parameters element uses.
				o = new EndpointCommandParameterCollection(false);

				// Create an index if required
				if (o != null && ""!= null && "".Length > 0)
				{
					// The index setup below runs only when its condition holds; with the literals
					// given here that condition is false, so no index is created.
					ValroTro.Aom.Schema.Structures.AomCommonBase containerChild; o.AomSchemaDefinition.IsIndexInInheritanceHierarchy("AM.EndpointCommandParameter", "", out containerChild);
					
					System.Type classType = typeof(EndpointCommandParameter);

					// Get the property to index
					PropertyInfo pi = classType.GetProperty("");
					
					// Store and initialize the index object
					o.Indexes[""]	= new AomIndex("", pi.PropertyType, o, containerChild);	// Create index
					o.m_indexProperty = "";
				}

			}

			// A null result from either path throws here, so callers never receive null.
			if (o == null) 				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection");

			// Reset runs after any index setup and before the collection is returned.
			o.Reset();
			return o;
		}

		/// <summary>
		/// This method is overridden by descendant classes to provide instances of the correct type. It may not be called directly.
		/// Please use EndpointCommandParameterCollection.ManufactureInstance() to create instances. This method is overridden by descendant classes to create
		/// instances of the correct type by calling their constructor.
		/// </summary>
		/// <param name="isViewArray">Provide true if the array is of the 'view' type</param>
		/// <returns>A valid instance of the object EndpointCommandParameterCollection or a descendant class.</returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">The class was unable to create an instance of the specified sub-class. This exception is only thrown when EndpointCommandParameterCollection.SubClassAssembly
		/// and EndpointCommandParameterCollection.SubClassName are set to valid values. Please refer to the documentation of EndpointCommandParameterCollection.SubClassAssembly and EndpointCommandParameterCollection.SubClassName
		/// for more information.</exception>
		public static EndpointCommandParameterCollection ManufactureInstance(bool isViewArray)
		{
			// Starts null so one check after the branch covers both creation paths.
			EndpointCommandParameterCollection o = null;

			// The sub-class path is taken only when an assembly is set and SubClassName is
			// non-empty.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Called class type
				Type classType = SubClassAssembly.GetType(SubClassName);
				// Forwards isViewArray so the sub-class builds the same kind of array that was
				// requested.
				o = classType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as EndpointCommandParameterCollection;

				if (o == null) {} // Use the else outcome (create an instance of this class)
			}
			else
			{
				// Unlike the parameterless overload, this path never attempts any index setup.
				o = new EndpointCommandParameterCollection(isViewArray);
			}

			// A null result throws here, so callers never receive null.
			if (o == null) 				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection");

			// Reset runs on every path before the collection is handed out.
			o.Reset();
			return o;
		}


		/// <summary>
		/// This method creates a new element of the expected type. This method is here so that the array can automatically create elements in response to
		/// events and should NOT be called directly by user code.
		/// </summary>
		/// <returns>A valid instance of class EndpointCommandParameter.</returns>
        protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements the array creates for itself go through the element factory, so a
			// registered sub-class of EndpointCommandParameter is honoured.
			return EndpointCommandParameter.ManufactureInstance();		
		}

		/// <summary>
		/// Internal; Used by AOM to directly read the schema definition directly off objects. Do not use directly, use AomSchemaClassName instead.
		/// </summary>
		/// <returns>The fully qualified schema class name (e.g. MySchema.MyClass) that defines this object.</returns>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// Must match the class attribute name and AomStaticSchemaClassName.
			get	{	return "AM.EndpointCommandParameterCollection";	}
		}

		/// <summary>
		/// Internal; Used by AOM to directly read the schema definition directly off objects. Do not use directly, use AomSchemaClassName instead.
		/// </summary>
		/// <returns>A valid ValroTro.Aom.Schema.Definition object.</returns>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// The collection uses the same shared static schema as its elements.
			get {	return AM.AMSchema.Definition;	}			
		}



		/// <value>
		/// Access the array by zero-based index using indexer syntax. This will return the object at position index in the collection.
		/// Throws an exception if index is out of bounds.
		/// </value>
		/// <exception cref="ArgumentOutOfRangeException">Thrown if the indexer does not contain index. </exception> 
		public new AM.EndpointCommandParameter this [int index] 
		{
			get { return m_collection[index]; }
			set
			{
				// Assignment through this indexer writes to the list directly, so it raises none
				// of the change events or transactions used by the property setters.
				m_collection[index] = value;
			}
		}
		 

		/// <summary>
		/// Returns a verbose XML description of this item in XML format
		/// </summary>
		/// <remarks>
		/// If there are no child nodes, the resulting XML is in the form '&lt;ClassName /&gt;'
		/// </remarks>
		/// <returns>The generated string</returns>
		public override string ToString()
		{

			// The XML form of the collection doubles as its string form.
			return base.Xml;

		}
	}
}
