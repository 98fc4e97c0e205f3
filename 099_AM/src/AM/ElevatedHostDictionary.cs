using System;
using System.Collections.Generic;
using System.Collections;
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
	/// Represents an instances of class AM.ElevatedHostDictionary
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ElevatedHostDictionary")]
	public class ElevatedHostDictionary : AomMap<string,ElevatedHost>
	{
		/// <summary>
		/// Defines the assembly and type name of an external assembly that contains a replacement 
		/// for this class. If the value of both member variables is set to a valid value,
		/// the class ElevatedHostDictionary.ManufactureInstance() static method will attempt to create an instance of the specified
		/// type, otherwise an instance of ElevatedHostDictionary will be created. This allows you to optionally create descendant classes of
		/// ElevatedHostDictionary and ElevatedHostDictionary.ManufactureInstance() will create instances of the descendant class instead. This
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
		/// Implementation of ElevatedHostDictionary.AomStaticSchemaClassName. See ElevatedHostDictionary.AomStaticSchemaClassName for more information.
		/// </summary>
		public static string AomStaticSchemaClassName  =  "AM.ElevatedHostDictionary";

		/// <summary>
		/// Specifies the pattern that the naming service will use to provide default keys for items.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		
		/// <summary>
		/// Defines the next number to to be tried by the naming service
		/// </summary>
		protected ulong NamingServiceCounter = 0;

		/// <summary>
		/// Constructor (Protected). Class instances must be created using ElevatedHostDictionary.ManufactureInstance(). Please refer to
		/// the method ElevatedHostDictionary.ManufactureInstance() for more information.
		/// </summary>
		/// <remarks>
		/// This constructor is declared protected to ensure instances are created using a factory method. 
		/// You must create instances of ElevatedHostDictionary using the factory method ElevatedHostDictionary.ManufactureInstance() and NOT
		/// the 'new' operator. Failure to do so will result in an exception as this constructor cannot
		/// be called.
		/// </remarks>
		protected ElevatedHostDictionary()
		{
			// The key is bound to the Path property, so each host is stored under its Path.
			// Get/SetKeyProperty must keep reading and writing the same property.
			SetKey("Path");
		}


		/// <summary>
		/// By default the map class assumes the that key for the map is a property of type valueObject.
		/// Override the SetKeyProperty and GetKeyProperty properties to map the key to an attribute or element.
		/// </summary>
		/// <param name="o">Object to retreive the key property from</param>
		/// <param name="value">New value of the key property</param>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((ElevatedHost)(object)o).Path = (string) value;
		}

		/// <summary>
		/// By default the map class assumes the that key for the map is a property of type valueObject.
		/// Override the SetKeyProperty and GetKeyProperty properties to map the key to an attribute or element.
		/// </summary>
		/// <param name="o">Object to retreive the key property from</param>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			// The map reads the key straight from the item, so changing an item's Path changes the
			// key it is known by.
			return ((ElevatedHost)(object)o).Path;
		}

		/// <summary>
		/// This method is overridden by descendant classes to provide instances of the correct type. It may not be called directly.
		/// Please use AomMap.ManufactureInstance( o ) to create instances. This method is overridden by descendant classes to create
		/// instances of the correct type by calling their constructor.
		/// </summary>
		/// <returns>A valid instance of the object ElevatedHost or a descendant class.</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements the map creates for itself go through the factory, so a sub-class
			// registered on ElevatedHost is honoured here as well.
			return ElevatedHost.ManufactureInstance();		
		}

		/// <summary>
		/// Constructor. Creates the map using the supplied key comparer.
		/// </summary>
		/// <param name="theComparer">A valid IEqualityComparer, the class will set it to DefaultComparer if it is null.</param>
		public ElevatedHostDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer): base(theComparer)
		{
			// Callers can pass a custom comparer, but the key property is still fixed to Path.
			SetKey("Path");
		}

		/// <summary>
		/// This method is overridden by descendant classes to provide instances of the correct type. It may not be called directly.
		/// Please use ElevatedHostDictionary.ManufactureInstance() to create instances. This method is overridden by descendant classes to create
		/// instances of the correct type by calling their constructor.
		/// </summary>
		/// <returns>A valid instance of the object ElevatedHostDictionary or a descendant class.</returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">The class was unable to create an instance of the specified sub-class. This exception is only thrown when ElevatedHostDictionary.SubClassAssembly
		/// and ElevatedHostDictionary.SubClassName are set to valid values. Please refer to the documentation of ElevatedHostDictionary.SubClassAssembly and ElevatedHostDictionary.SubClassName
		/// for more information.</exception>
		public static ElevatedHostDictionary ManufactureInstance () 												
		{
			// Starts null so one check after the branch covers both creation paths.
			ElevatedHostDictionary o = null;

			// The sub-class path is taken only when an assembly is set and the name is non-empty.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Called class type
				Type classType = SubClassAssembly.GetType(SubClassName);
				// Passes a single false argument, so the sub-class must expose a static
				// ManufactureInstance that accepts one bool.
				o = classType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as ElevatedHostDictionary;

				if (o == null) {} // Use the else outcome (create an instance of this class)
			}
			else
			{
				// Keys are compared case-insensitively and culture-invariantly, so paths differing
				// only in letter case count as the same host. For example, "C:\App" and "c:\app"
				// collide.
				o 	= new ElevatedHostDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			// A null result from either path stops here, so callers never receive a null map.
			if (o == null) 				throw new AomApplicationException("ERROR: Failed to create an instance of class ElevatedHostDictionary");

			// Reset runs before the array view is attached, so the view is not cleared by it.
			o.Reset();

			// Passing true creates a view-type array. It mirrors the map's items in list form, and
			// it is attached only on this factory path, not by the constructors.
			AomArray<ElevatedHost> collection = AomArray<ElevatedHost>.ManufactureInstance(true);
			o.ArrayView = collection;// Create a mapping array
			return o;
		}


		/// <summary>
		/// Internal; Used by AOM to directly read the schema definition directly off objects. Do not use directly, use AomSchemaClassName instead.
		/// </summary>
		/// <returns>The fully qualified schema class name (e.g. MySchema.MyClass) that defines this object.</returns>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// Must agree with the FullyQualifiedName in the class attribute and with
			// AomStaticSchemaClassName.
			get	{	return "AM.ElevatedHostDictionary";	}
		}

		/// <summary>
		/// Internal; Used by AOM to directly read the schema definition directly off objects. Do not use directly, use AomSchemaClassName instead.
		/// </summary>
		/// <returns>A valid ValroTro.Aom.Schema.Definition object.</returns>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get {	return AM.AMSchema.Definition;	}			
		}

		/// <summary>
		/// Resets the local naming service counter
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			// The counter restarts at 1, not 0, so after a reset the first generated key is "New
			// Item (1)".
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// This method will determine the next value to use as a map key if no key is provided. It is called by the common code and should not be
		/// called directly by user code.
		/// </summary>
		/// <returns>The next string value to use as a default key.</returns>
		protected override string NextKey ()
		{
			// The pattern holds a single "*" placeholder, which is replaced by the current counter
			// value.
			string key = NamingServicePattern;
			key = key.Replace("*",NamingServiceCounter.ToString());	
			// Keys already in use are skipped. For example, with the counter at 1 and "New Item
			// (1)" taken, the next candidate comes from AomMapNamingServiceString.Next, and the
			// counter advances for each clash.
			while (m_collection.ContainsKey(key)){
				key = AomMapNamingServiceString.Next(key, NamingServicePattern);
				NamingServiceCounter++;
			}
			// The counter always advances once more after a free key is found, so the next call
			// starts past the key just handed out.
			NamingServiceCounter++;
			return key;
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

			return base.Xml;

		}

	}
}
