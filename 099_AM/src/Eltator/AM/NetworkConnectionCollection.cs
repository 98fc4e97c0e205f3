using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Xml;
using System.IO;
using System.Reflection;

// Interfaces
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;

// You may add additional using statements below this line
using System.Collections.Generic;
using ValroTro.Aom.Schema.Structures;

namespace Eltator.AM
{
	/// <summary>
    /// A list of network connections. The results of a filter will return true if any of the
    /// connections in the filter matches a connection supplied by a client machine.
    /// 
    /// This object has a static schema of 'AM.NetworkConnectionCollection'
	/// </summary>
	[Serializable()]
    [AomXmlClassAttribute(FullyQualifiedName= "AM.NetworkConnectionCollection")]
	public class NetworkConnectionCollection : AomMap<string, NetworkConnection>
	{
		/// <summary>
		/// @AomIgnore - do not remove unless you know what you are doing.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// @AomIgnore - do not remove unless you know what you are doing.
		/// </summary>
		public static string SubClassName;
		
		
		/// <summary>
		/// A pattern used by the ChooseName button in iPortal to quickly provide default names for this object in response to a user request. Use * to indicate the 'next' number.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		
		/// <summary>
        /// A running count of the next number to use in naming generation.
		/// </summary>
		protected ulong NamingServiceCounter;
		
		protected NetworkConnectionCollection()
		{
			// Entries are keyed by the element's Path property, and the get and set key overrides
			// below must use the same property.
			SetKey("Path");
		}
		/// <summary>
		/// This is called by the map to write a key into an element, so the key value must be a
		/// string.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((NetworkConnection)o).Path = (string)value;
		}
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((NetworkConnection)o).Path;
		}
		
		/// <summary>
		/// Creates an instance of a NetworkConnection. New objects of this type in the object model should always be done using this method as it automatically creates objects of a derived class which may have been overridden. 
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance() 
		{
			return NetworkConnection.ManufactureInstance();
		}
		/// <summary>
		/// The comparer decides key equality. The factory passes a case-insensitive invariant
		/// comparer, so keys differing only in case count as duplicates.
		/// </summary>
		public NetworkConnectionCollection(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("Path");
		}
		/// <summary>
		/// Create a new instance of NetworkConnectionCollection. 
        /// This is the only way you should go about creating a new NetworkConnectionCollection collection object using the OTF object model
        /// as it instantiates the correct class based on a users location.
		/// </summary>
		public static NetworkConnectionCollection ManufactureInstance() 
		{
			NetworkConnectionCollection theObject = null;
			// @RemoveStartOnFirstCodeGeneration
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type assemblyClass = SubClassAssembly.GetType(SubClassName);
				// A subclass factory is expected to take a single bool argument, and false is
				// passed.
				theObject = assemblyClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as NetworkConnectionCollection;
			}
			else
			// @RemoveEndOnFirstCodeGeneration
			{
				theObject = new NetworkConnectionCollection(StringComparer.InvariantCultureIgnoreCase);
			}
			if(theObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "NetworkConnectionCollection");
			}
			// Reset runs before the array view is attached, so the view is never affected by Reset
			// in this path.
			theObject.Reset();
			// Collections must have an array view.
			AomArray<NetworkConnection> view = AomArray<NetworkConnection>.ManufactureInstance(true);
			// Every collection from this factory gets a fresh array view, and code built on the
			// map expects one to be present.
			theObject.ArrayView = view;
			return theObject;
		}
		#region Schema definitions
		/// <summary>
		/// Returns "AM.NetworkConnectionCollection" as the name of the class that defines this AomObject 
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.NetworkConnectionCollection";
			}
		}
		/// <summary>
		/// Returns Eltator.AMSchema.Definition as the Schema Definition object
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		protected override void ResetNamingServiceCounter()
		{
			// Naming restarts at 1, so the first suggested key is "New Item (1)".
			NamingServiceCounter = 1;
		}
		/// <summary>
		/// This builds a default key from NamingServicePattern by replacing * with the counter. For
		/// example, with the counter at 3 it tries "New Item (3)". While that key is taken,
		/// AomMapNamingServiceString.Next supplies another candidate and the counter advances. The
		/// counter is always advanced once more on return, so the next call starts past the name
		/// just handed out.
		/// </summary>
		protected override string NextKey()
		{
			string theName = NamingServicePattern;
			theName = theName.Replace("*", NamingServiceCounter.ToString());
			// Existence is checked with the collection's own comparer, so under the factory's
			// comparer "new item (1)" also counts as taken.
			while(m_collection.ContainsKey(theName))
			{
				theName = AomMapNamingServiceString.Next(theName, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return theName;
		}
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			return Xml;
		}
        #region Abstract AomObject implementation
        public static string AomStaticSchemaClassName = "AM.NetworkConnectionCollection";
        #endregion
	}
}
