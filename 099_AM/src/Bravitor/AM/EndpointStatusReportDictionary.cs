using System;
using System.Xml;
using System.Collections;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
	/// <summary>
	/// Reports keyed by their Source attribute. The factory uses case-insensitive invariant
	/// comparison, so "Host1" and "HOST1" count as the same key.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute( FullyQualifiedName = "AM.EndpointStatusReportDictionary" )]
	 public class EndpointStatusReportDictionary : AomMap<string,EndpointStatusReport>
	{
		#region Class constructors and static information
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		///  Protected constructor to prevent another mechanism for instantiating
		/// </summary>
		protected EndpointStatusReportDictionary()
			: base()
		{
			// Tells the base map which property holds each element's key. Both constructors must
			// do this before elements are added.
			SetKey( EndpointStatusReport.SourceSchemaName );
		}

		/// <summary>
		///  Protected method to support the key property mechanism for aom objects
		/// </summary>
		protected override void SetKeyProperty( AomObjectBase o, object value )
		{
			 // convert 'o' to stronly typed item
			 EndpointStatusReport item = (EndpointStatusReport)o;

			 // The key is written through the Source setter, so key assignment raises the usual
			 // change events and transaction.
			 item.Source = (string) value;
		}

		/// <summary>
		///  Protected method to support the key property mechanism for aom objects
		/// </summary>
		protected override object GetKeyProperty( AomObjectBase o )
		{
			 // convert 'o' to stronly typed item
			 EndpointStatusReport item = (EndpointStatusReport)o;

			 return item.Source;
		}

		protected ulong NamingServiceCounter;
		/// <summary>
		/// The "*" is replaced by the counter. For example, with the counter at 3 the first
		/// candidate key is "New Item (3)".
		/// </summary>
		public static string NamingServicePattern = "New Item ("+"*"+")" ;

		/// <summary>
		///  Create an element and initialise it to a valid state
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// return a new initialised element instance
			return EndpointStatusReport.ManufactureInstance();
		}

		/// <summary>
		/// Constructor with comparator; use the ManufactureInstance static method
		/// to create a fully initialised instance
		/// </summary>
		/// <param name="theComparer">The mechanism by which dictionary keys are compared.</param>
		public EndpointStatusReportDictionary( System.Collections.Generic.IEqualityComparer<string> theComparer )
			: base( theComparer )
		{
			SetKey( EndpointStatusReport.SourceSchemaName );
		}

		/// <summary>
		/// Use this method to create an instance of this class
		/// </summary>
		/// <returns>Instance of the class</returns>
		public static EndpointStatusReportDictionary ManufactureInstance()
		{
			// attempt to manufacture an instance of a sub class
			EndpointStatusReportDictionary instance = null;
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				// Unlike the base construction path, a subclass factory is called with one bool
				// argument, false. The factory chooses its own comparer.
				instance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false } ) as EndpointStatusReportDictionary;
				if ( instance == null )
				{
					// invalid sub class - report and fall through to create an instance
					// of this class
				}
			}
			else
			{
				// instantiate the base class
				// include a naming service based on the Source attribute
				instance = new EndpointStatusReportDictionary( StringComparer.InvariantCultureIgnoreCase );

			}



			// check we have an instance
			if ( instance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class EndpointStatusReportDictionary" );
			}

			// reset
			instance.Reset();


			// Now manufacture an array for the 'View' and assign it to the 'ArrayView' property
			AomArray<EndpointStatusReport> aomArray = AomArray<EndpointStatusReport>.ManufactureInstance( true );
			// The view array is attached after Reset, so the view survives the reset.
			instance.ArrayView = aomArray;


			// return the instance
			return instance;
		}
		#endregion

		#region AomArray overrides

		/// <summary>
		/// Gets the AOM schema (class name) of this object
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointStatusReportDictionary";
			}
		}

		/// <summary>
		/// Gets the static AOM definition of this object
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")] 
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Method to reset the naming service counter, used by the Clear method
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			// Reset the counter to 1
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Gets the next available key in the naming service pattern.
		/// Must call ResetNamingServiceCounter in the Add constructor that supports naming of objects.
		/// Only used in the static Add methods that support naming of objects.
		/// </summary>
		protected override string NextKey()
		{
			// Replace the "*" character with the counter
			string key = NamingServicePattern;
			// With the counter at 1 and "New Item (1)" taken, the loop moves on to the next name
			// and the counter goes to 2. After the final increment, the next call starts from 3.
			key = key.Replace( "*", NamingServiceCounter.ToString() );

			// Ensure the name is unique
			while( this.m_collection.ContainsKey( key ) )
			{
				// The loop ends only when a name is not in the map. ContainsKey uses the map's
				// comparer, so the check is case-insensitive for factory-made instances.
				key = AomMapNamingServiceString.Next( key, NamingServicePattern );
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return key;
		}


		public override string ToString()
		{
			// simply call the XML generator
			return this.Xml ;
		}

		#endregion
		public static string AomStaticSchemaClassName = "AM.EndpointStatusReportDictionary";
	}
}
