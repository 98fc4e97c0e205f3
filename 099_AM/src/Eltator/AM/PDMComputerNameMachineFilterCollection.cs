using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Xml;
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
    /// A list of computer names.
    /// 
    /// This object has a static schema of 'AM.PDMComputerNameMachineFilterCollection'
	/// </summary>
	[Serializable()]
    [AomXmlClassAttribute(FullyQualifiedName= "AM.PDMComputerNameMachineFilterCollection")]
	public class PDMComputerNameMachineFilterCollection : AomMap<string, PDMComputerNameMachineFilter>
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
		
		protected PDMComputerNameMachineFilterCollection()
		{
			// Entries are keyed by ComputerName, and the key overrides below read and write that
			// same property.
			SetKey("ComputerName");
		}
		/// <summary>
		/// The map uses this to assign a key into an element, so the key must be a string and goes
		/// through the ComputerName setter with its events and transaction.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((PDMComputerNameMachineFilter)o).ComputerName = (string)value;
		}
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((PDMComputerNameMachineFilter)o).ComputerName;
		}
		
		/// <summary>
		/// Creates an instance of a PDMComputerNameMachineFilter. New objects of this type in the object model should always be done using this method as it automatically creates objects of a derived class which may have been overridden. 
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance() 
		{
			return PDMComputerNameMachineFilter.ManufactureInstance();
		}
		/// <summary>
		/// With the factory's InvariantCultureIgnoreCase comparer, computer names differing only in
		/// case collide as keys.
		/// </summary>
		public PDMComputerNameMachineFilterCollection(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("ComputerName");
		}
		/// <summary>
		/// Create a new instance of PDMComputerNameMachineFilterCollection. 
        /// This is the only way you should go about creating a new PDMComputerNameMachineFilterCollection collection object using the OTF object model
        /// as it instantiates the correct class based on a users location.
		/// </summary>
		public static PDMComputerNameMachineFilterCollection ManufactureInstance() 
		{
			PDMComputerNameMachineFilterCollection theObject = null;
			// @RemoveStartOnFirstCodeGeneration
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type assemblyClass = SubClassAssembly.GetType(SubClassName);
				// A subclass factory receives a single false argument. Any result that is not this
				// collection type becomes null and is rejected below.
				theObject = assemblyClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as PDMComputerNameMachineFilterCollection;
			}
			else
			// @RemoveEndOnFirstCodeGeneration
			{
				theObject = new PDMComputerNameMachineFilterCollection(StringComparer.InvariantCultureIgnoreCase);
			}
			if(theObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "PDMComputerNameMachineFilterCollection");
			}
			theObject.Reset();
			// Collections must have an array view.
			AomArray<PDMComputerNameMachineFilter> view = AomArray<PDMComputerNameMachineFilter>.ManufactureInstance(true);
			// An array view is always attached after Reset, because code built on the map expects
			// one to be present.
			theObject.ArrayView = view;
			return theObject;
		}
		#region Schema definitions
		/// <summary>
		/// Returns "AM.PDMComputerNameMachineFilterCollection" as the name of the class that defines this AomObject 
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.PDMComputerNameMachineFilterCollection";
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
			NamingServiceCounter = 1;
		}
		/// <summary>
		/// The counter fills in the * of the pattern. For example, if "New Item (1)" and "New Item
		/// (2)" are taken, candidates are advanced until a free one is found. The counter ends one
		/// past the last value used, so repeated calls do not reuse a name.
		/// </summary>
		protected override string NextKey()
		{
			string theName = NamingServicePattern;
			theName = theName.Replace("*", NamingServiceCounter.ToString());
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
        public static string AomStaticSchemaClassName = "AM.PDMComputerNameMachineFilterCollection";
        #endregion
	}
}
