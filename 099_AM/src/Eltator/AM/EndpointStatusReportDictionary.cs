using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using ValroTro.Aom.Generic;
using System.Linq;
using ValroTro.Aom.Schema.Structures;
using System.Data.SqlClient;
using System.ComponentModel;

namespace Eltator.AM
{
	/// <summary>
	/// Map of EndpointStatusReport keyed by each report's Source.
	/// </summary>
	[Serializable]		
	[AomXmlClass(FullyQualifiedName= "AM.EndpointStatusReportDictionary")]
	public class EndpointStatusReportDictionary : AomMap<string, EndpointStatusReport> {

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
		/// Counter that fills the "*" in NamingServicePattern when NextKey generates keys.
		/// </summary>
		protected ulong NamingServiceCounter = 0;

		/// <summary>
		/// This method is protected to ensure that derived classes provide a ManufactureInstance method
		/// Use the static ManufactureInstance method on this class instead
		/// </summary>
		protected EndpointStatusReportDictionary()
		{
			// Ties the map key to the Source attribute, so writing the key through SetKeyProperty
			// writes Source.
			SetKey("Source");
		}

		/// <summary>
		/// This method sets the value of the key property requested
		/// </summary>
		/// <param name="o">the obejct to seet the value on</param>
		/// <param name="value">the value</param>
		protected override void SetKeyProperty(AomObjectBase o, Object value)
		{
			((EndpointStatusReport)o).Source = (string)value;
		}

		/// <summary>
		/// This method gets the key value that has been set
		/// </summary>
		/// <param name="o">the object to get the value from</param>
		/// <returns></returns>
		protected override Object GetKeyProperty(AomObjectBase o)
		{
			return ((EndpointStatusReport)o).Source;
		}

	    /// <summary>
	    /// Manufactures and instance of the map element type
		/// </summary>
		/// <returns></returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return EndpointStatusReport.ManufactureInstance();
		}

		/// <summary>
		/// This constructor is used for creating a EndpointStatusReportDictionary object from a schema.  (The CollectionType argument will
		/// act as an indicator).  This constructor can also be used to pass in a comparer
		/// </summary>
		public EndpointStatusReportDictionary(IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			SetKey("Source");
		}		

		public static EndpointStatusReportDictionary ManufactureInstance()
		{
			EndpointStatusReportDictionary returnValue = null; // the manufactured instance
		
			// this is the sub-class to create instead of this one if the sub class
			// was registered with the ManufactureAom object.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The subclass factory gets false as its only argument; a result that is not this
				// type becomes null and throws below.
				returnValue = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {  false  }) as EndpointStatusReportDictionary;
			}
			else
			{
				// Without a registered subclass, keys compare case-insensitively under invariant
				// culture, so "PC1" and "pc1" are the same entry.
				returnValue = new EndpointStatusReportDictionary(StringComparer.InvariantCultureIgnoreCase as IEqualityComparer<string>);		
			}
			
			if (returnValue == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusReportDictionary");
			}
			returnValue.Reset();

			// The array view is attached after Reset, on both the default and subclass paths.
			AomArray<EndpointStatusReport> o = AomArray<EndpointStatusReport>.ManufactureInstance(true);
			returnValue.ArrayView = o;

			return returnValue;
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
				return "AM.EndpointStatusReportDictionary";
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
		public static string AomStaticSchemaClassName = "AM.EndpointStatusReportDictionary";
		#endregion

        /// <summary>
        /// This method reset the counter used by the NamingService
        /// </summary>
		protected override void ResetNamingServiceCounter()
		{
			// Naming restarts at 1, not 0.
			NamingServiceCounter = 1;
		}

        /// <summary>
        /// This method returns the next increment of the counter used by the NamingService
        /// </summary>
        /// <returns></returns>
		protected override string NextKey()
		{
			string returnKey = NamingServicePattern;
			// With a counter of 3, the pattern "New Item (*)" gives "New Item (3)".
			returnKey = returnKey.Replace("*",NamingServiceCounter.ToString());			
			// Collisions advance both the key and the counter until a free key is found. The
			// counter advances once more after that, so the next call starts past the key just
			// returned.
			while (m_collection.ContainsKey(returnKey))
			{
				returnKey = AomMapNamingServiceString.Next(returnKey,NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return returnKey;
		}

        /// <summary>
        /// This property contains the naming service pattern as defined in the schema
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";

		// override this function to display the xml
		public override string ToString()
		{
			return Xml;
		}

	}
}
