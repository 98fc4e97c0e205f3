using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Teltero.AM {
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.NetworkConnectionGroupReferenceDictionary" )]
	public class NetworkConnectionGroupReferenceDictionary : AomMap<string, NetworkConnectionGroupReference> {
		/// <summary>
		/// SubClassAssembly is the assembly that the implemenation class resides in. 
		/// </summary>
		static public Assembly SubClassAssembly = null;
		/// <summary>
		/// SubClassName is the name of the class that serves as the implementation. 
		/// </summary>
		static public string SubClassName = null;
		/// <summary>
		/// The asterisk is replaced by the counter, so the first generated key is "New Item (1)".
		/// </summary>
		static public string NamingServicePattern = @"New Item (*)";
		static public string AomStaticSchemaClassName = "AM.NetworkConnectionGroupReferenceDictionary";
		#region Fields
		/// <summary>
		/// NamingServiceCounter is the internal counter that we increment when we automatically
		/// generate a new name when its pattern-based, for the class AM.NetworkConnectionGroupReferenceDictionary. 
		/// </summary>
		protected ulong NamingServiceCounter;
		#endregion
		#region ManufactureInstance
		/// <summary>
		/// ManufactureInstance gets an instance of the NetworkConnectionGroupReferenceDictionary. This method will honour any specific implementation that the AMSchemaDefinition provides
		/// for AM.NetworkConnectionGroupReferenceDictionary. 
		/// </summary>
		/// <returns>A new instance of NetworkConnectionGroupReferenceDictionary</returns>
		static public NetworkConnectionGroupReferenceDictionary ManufactureInstance()
		{
			NetworkConnectionGroupReferenceDictionary theInstance = null;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				Type type = SubClassAssembly.GetType(SubClassName);
				// Unlike the element factory, the subclass factory here receives one boolean
				// argument, false.
				theInstance = type.InvokeMember(
					"ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					new object[]{false}) as NetworkConnectionGroupReferenceDictionary;
			} else {
				// Keys compare case-insensitively, so "Office" and "OFFICE" are the same entry.
				theInstance = new NetworkConnectionGroupReferenceDictionary(StringComparer.InvariantCultureIgnoreCase); 
			}
			
			if(theInstance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class NetworkConnectionGroupReferenceDictionary");
			}
			theInstance.Reset();
			
			// The array view is built after Reset so Reset does not clear it.
			AomArray<NetworkConnectionGroupReference> theArray = AomArray<NetworkConnectionGroupReference>.ManufactureInstance(true);
			theInstance.ArrayView = theArray;
			return theInstance;		
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor for NetworkConnectionGroupReferenceDictionary. This is protected to prevent misconstruction or
		/// direct inheritance, use Manufacture to create objects. 
		/// </summary>
		protected NetworkConnectionGroupReferenceDictionary()
		
		
		{
			// Entries are keyed by their Group attribute, so renaming a group reference changes
			// its key.
			SetKey(NetworkConnectionGroupReference.GroupSchemaName);
		}
		#endregion

		#region KeyProperty handling
		protected override void SetKeyProperty(AomObjectBase o, object value) {
			((NetworkConnectionGroupReference)o).Group = (string)value;
		}
		protected override object GetKeyProperty(AomObjectBase o) {
			return ((NetworkConnectionGroupReference)o).Group;
		}
		#endregion
		
		#region Manufacture method for constructor overloads
		protected override AomObjectBase ManufactureElementInstance()
		{
			return NetworkConnectionGroupReference.ManufactureInstance();
		}
		#endregion
		#region "Constructor overloads"
		/// <summary>
		/// Constructor for NetworkConnectionGroupReferenceDictionary that uses the given key comparer. 
		/// </summary>
		public NetworkConnectionGroupReferenceDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey(NetworkConnectionGroupReference.GroupSchemaName);
		}
		#endregion
		
		#region AomSchema accessors
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "AM.NetworkConnectionGroupReferenceDictionary"; 
			}
		}
		
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get {
				return AMSchema.Definition;
			}
		}
		
		protected override void ResetNamingServiceCounter() {
			NamingServiceCounter = 1;
		}
		protected override string NextKey() {
			string newKey = NamingServicePattern;
			newKey = newKey.Replace( "*", NamingServiceCounter.ToString() );
			// On a clash the name is advanced and the counter is kept in step with it; for
			// example, if "New Item (1)" exists, the next candidate is tried.
			while(m_collection.ContainsKey( newKey )) {
				newKey = AomMapNamingServiceString.Next( newKey, NamingServicePattern );
				NamingServiceCounter++;
			}   
			// Incrementing after a successful pick means the next call starts past the name just
			// returned.
			NamingServiceCounter++;
			return newKey;
		}
		#endregion
		#region "ToString replacement for Xml"
		public override string ToString() {
			return Xml;
		}
		#endregion
	} // class NetworkConnectionGroupReferenceDictionary
} // end namespace Teltero.AM
