using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;

namespace Seldavo.AM
{
	/// <summary>
	///  A collection of network locations. 
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.NetworkConnectionCollection")]
	public class NetworkConnectionCollection
		: AomMap<string, NetworkConnection>
	{
		#region Class Sub-Classing/Mapping Members
		/// <summary>
		/// Specifies the Assembly that provides a sub-class that extends the auto-generated class Seldavo.AM.NetworkConnectionCollection.
		/// If this Assembly is different from the current one then the sub-class is returned when the factory method 
		/// ManufactureInstance() is used to create a NetworkConnectionCollection.
		/// </summary>
		public static Assembly SubClassAssembly = null;

		/// <summary>
		///  Specifies the full name of the sub-class that extends the auto-generated class Seldavo.AM.NetworkConnectionCollection in the
		///  Assembly NetworkConnectionCollection.SubClassAssembly. 
		/// </summary>
		public static string SubClassName = null;

		#endregion Class Sub-Classing/Mapping Members

		#region Constructors
		/// <summary>
		/// This constructor is required for XML_AOM subsystem serialization and should not be called in code.
		/// Objects created with this constructor will not be valid because the internal data map has not been 
		/// initialised. Such objects should only be used for housing serialized AOM data.
		/// ManufactureInstance() should be used for creation of objects of this type.
		/// </summary>
		protected NetworkConnectionCollection() : base() { SetKey("Path"); }

		/// <summary>
		/// Set the Key property. Some AOM Maps ignore this requirement but it's here for completeness. There
		/// is no validation.
		/// </summary>
		/// <param name="o">The Aom object that contains the property.</param>
		/// <param name="value">The value to set the key to.</param>
		protected override void SetKeyProperty(AomObjectBase o, object value) { ((NetworkConnection)o).Path =(string) value; }
		
		/// <summary>
		/// Get the Key property. Some AOM Maps ignore this requirement for the key to be derived from the
		/// objects. All AOM objects have a special property for storing the key. This method returns that property.
		/// </summary>
		/// <param name="o">The Aom object that contains the Key property</param>
		/// <returns>The object key as an object</returns>
		protected override object GetKeyProperty(AomObjectBase o) { return ((NetworkConnection)o).Path; }

		/// <summary>
		/// Return a new instance of the objects managed by this map. This calls the ManufactureInstance() factory
		/// method on the managed object type. The returned object will be of the sub-classed type if the custom 
		/// sub-classing mechanism has been used.
		/// </summary>
		/// <returns>Instance of the AomObjectBase derived object managed by this map</returns>
		protected override AomObjectBase ManufactureElementInstance() { return NetworkConnection.ManufactureInstance(); }

		/// <summary>
		/// Construct an empty collection using the element comparer to compare keys if need be.
		/// </summary>
		/// <param name="theComparer"></param>
		public NetworkConnectionCollection(IEqualityComparer<string> theComparer)
			: base(theComparer) { SetKey("Path"); }
		#endregion Constructors

		#region ManufactureInstance
		/// <summary>
		/// This is a Factory method for the creation of NetworkConnectionCollection objects.
		/// </summary>
		/// <remarks>
		/// Using this method to create AOM objects opposed to simply calling the object constructor will ensure that the 
		/// object is reset and given an array view before it is returned.
		/// This method also checks if a certain Assembly has been registered to provide a sub-class of this class in
		/// which case the sub-class object is automatically created and returned by this method.
		/// </remarks>
		public static NetworkConnectionCollection ManufactureInstance()
		{
			NetworkConnectionCollection obj = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// This specific implementation type of this object is externally sub-classed by another manufacturer.
				// Create an instance of that manufacturer and ask it to create an instance of the sub-classed object to use.
				Type type = SubClassAssembly.GetType(SubClassName);
				// Unlike the element factory, the sub-class factory here is called with one bool
				// argument (false) and must accept it.
				obj = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as NetworkConnectionCollection;
			}
			else
			{
				// This is the default manufacture process for this class of object. Just manufacture a default instance of it.
				obj = new NetworkConnectionCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			if (obj == null)
			{
				throw new global::ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class " + "NetworkConnectionCollection");
			}

			// Reset runs before ArrayView is attached, so the array view is not cleared by it.
			obj.Reset();
			AomArray<NetworkConnection> theArrayView = ValroTro.Aom.Generic.AomArray<NetworkConnection>.ManufactureInstance(true);
			obj.ArrayView = theArrayView;
			return obj;
		}
		#endregion ManufactureInstance

		#region AomSchemaClassName
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.NetworkConnectionCollection"; }
		}
		#endregion AomSchemaClassName

		#region AomSchemaDefinition
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		#endregion AomSchemaDefinition

		#region Naming Service

		public static string AomStaticSchemaClassName = "AM.NetworkConnectionCollection";
		public static string NamingServicePattern = "New Item (*)";
		protected ulong NamingServiceCounter;
		/// <summary>
		/// Counting starts at 1, so the first generated key is "New Item (1)".
		/// </summary>
		protected override void ResetNamingServiceCounter() { NamingServiceCounter = 1; }
		/// <summary>
		/// Produces a key not yet in the map by filling the "*" in NamingServicePattern with the
		/// counter.
		/// </summary>
		protected override string NextKey()
		{
			string candidateName = NamingServicePattern;
			candidateName = candidateName.Replace("*", NamingServiceCounter.ToString());

			// Each collision advances both the candidate and the counter, keeping them in step;
			// e.g. with "New Item (1)" taken and counter 1, the result is "New Item (2)" and the
			// counter ends at 3.
			while (m_collection.ContainsKey(candidateName))
			{
				candidateName = AomMapNamingServiceString.Next(candidateName, NamingServicePattern);
				NamingServiceCounter++;
			}

			// Advanced again after a free name is found so the next call does not offer the same
			// key.
			NamingServiceCounter++;

			return candidateName;
		}
		#endregion Naming Service

		#region ToString
		public override string ToString()
		{
			return Xml;
		}
		#endregion ToString
	}
}
