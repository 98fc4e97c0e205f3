using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Brisafen.AM
{
	/// <summary>
	/// Drive class.
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.Drive" )]
	public class Drive : RuleItem
	{
		#region Nested Types
		#endregion Nested Types

		#region CTORs
		/// <summary>
		/// Protected Constructor.
		/// All instantiation should be done via ManufactureInstance.
		/// </summary>
		protected Drive() : base()
		{
		}
		#endregion CTORs

		#region Manufacturing
		/// <summary>
		/// Manufacture a new instance.
		/// </summary>
		/// <returns>A new, reset, instance</returns>
		public static Drive ManufactureInstance()
		{
			Drive theInstance = null;

			// Subclass replacement works as for DigitalCertificate: both the assembly and a
			// non-empty class name must be set.
			if( Drive.SubClassAssembly != null && 
				Drive.SubClassName != null && Drive.SubClassName.Length > 0 )
			{
				Type subClassType = Drive.SubClassAssembly.GetType( Drive.SubClassName );
				// The subclass must expose a public static parameterless ManufactureInstance that
				// returns a Drive, or the null check below throws.
				theInstance = subClassType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as Drive;
			}
			else
			{
				theInstance = new Drive(); // Call our hidden CTOR if we are not replacing ourselves via a subclass.
			}

			if( theInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class Drive" );
			}

			// Reset runs on every path, including after a subclass factory.
			theInstance.Reset();
			return theInstance;
		}
		#endregion Manufacturing

		#region AomSchema Interface
		/// <summary>
		/// The schema class name associated with this instance.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.Drive"; }
		}
		/// <summary>
		/// The schema associated with this instance.
		/// </summary>
		/// <value>The schema for this class.</value>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		#endregion AomSchema Interface

		#region Object Methods
		/// <summary>
		/// Returns a String that represents the current Drive.
		/// </summary>
		/// <returns>The XML string</returns>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion Object Methods

		#region Static Members
		#region Reflection 
		/// <summary>
		/// The assembly holding a subclass to manufacture instead of Drive.
		/// </summary>
		public static new Assembly SubClassAssembly;
		/// <summary>
		/// The name of a subclass to manufacture instead of Drive.
		/// </summary>
		public static new string SubClassName;

		/// <summary>
		/// The fully qualified class name associated with this class.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.Drive";
		#endregion Reflection
		#endregion Static Members
	}

	#region AM.DriveCollection
	/// <summary>
	/// This lookup map indexes AM.Drive instances by the Path property.
	/// </summary>
	/// <remarks>
	/// Use the Indexer with the Key being a Path key to get a reference to AM.Drive instances.
	/// </remarks>
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.DriveCollection" )]
	public class DriveCollection : AomMap<string, Drive>
	{
		#region Nested Types
		#endregion Nested Types

		#region CTORs
		/// <summary> 
		/// Protected Constructor.
		/// All instantiation should be done via ManufactureInstance.
		/// </summary>
		protected DriveCollection() : base()
		{
			// Path is not declared in this file, so it is taken to come from RuleItem and be
			// shared with ElevatedHost.
			SetKey( "Path" );
		}

		/// <summary>
		/// Sets the value of the member that represents the Key for this Map.
		/// </summary>
		/// <param name="o">The object that contains the member.</param>
		/// <param name="value">The object that contains the value.</param>
		protected override void SetKeyProperty( AomObjectBase o, Object value )
		{
			( ( Drive )o ).Path = ( string )value;
		}
		
		/// <summary>
		/// Gets the value of the member that represents the Key for this Map.
		/// </summary>
		/// <param name="o">The object that contains the member.</param>
		/// <returns>The value of the member</returns>
		protected override object GetKeyProperty( AomObjectBase o )
		{
			// The key is Path, compared with the comparer passed in; the default factory ignores
			// case, so two drives whose paths differ only in case collide.
			return ( ( Drive )o ).Path;
		}

		/// <summary>
		/// Returns an object reference to one element of the collection.
		/// </summary>
		/// <returns>Returns an initialized instance of the Map's element type.</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return Drive.ManufactureInstance();
		}

		/// <summary> 
		/// Public Constructor.
		/// </summary>
		public DriveCollection( IEqualityComparer<string> theComparer ) : base( theComparer )
		{
			SetKey( "Path" );
		}
		#endregion CTORs

		#region Manufacturing
		/// <summary>
		///	Manufacture a new instance of AM.DriveCollection.
		/// </summary>
		/// <returns>Returns a reference to a new, reset, instance of AM.DriveCollection.</returns>
		public static DriveCollection ManufactureInstance()
		{
			DriveCollection theInstance = null;

			if( DriveCollection.SubClassAssembly != null && DriveCollection.SubClassName != null && DriveCollection.SubClassName.Length > 0 )
				{
				Type subClassType = DriveCollection.SubClassAssembly.GetType( DriveCollection.SubClassName );
				// The collection subclass factory receives one argument, false.
				theInstance = subClassType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {
							false } ) as DriveCollection;
			}
			else
			{
				// The invariant-culture, case-insensitive comparer makes the map treat keys such
				// as "C:" and "c:" as equal.
				theInstance = new DriveCollection( StringComparer.InvariantCultureIgnoreCase ); // Call our hidden CTOR if we are not replacing ourselves via a subclass.
				}

			if( theInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class DriveCollection" );
			}

			theInstance.Reset();

			//	The lookup maps contain an internally managed array of references used by for-each loops to
			//	iterate over the collection in identical order each pass.  When the traits of the
			//	list change, the array is cleared and rebuilt on next use.

			AomArray<Drive> theArray = AomArray<Drive>.ManufactureInstance( true );

			theInstance.ArrayView = theArray;

			return theInstance;
		}
		#endregion Manufacturing

		#region AomSchema Interface
		/// <summary>
		/// The schema class name associated with this instance.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.DriveCollection"; }
		}
		/// <summary>
		/// The schema associated with this instance.
		/// </summary>
		/// <value>The schema for this class.</value>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		#endregion AomSchema Interface

		#region Naming Service
		/// <summary>
		/// The valid naming service pattern.
		/// 
		/// Example:
		/// 
		/// New Item(*)
		/// 
		/// This describes a seqence of strings that start with 'New Item'
		/// and end with a count enclosed in brackets.  The * is the 'variant'
		/// part of the pattern, i.e. New Item(1), New Item(2), ....
		/// 
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		
		/// <summary>
		/// Keeps track of the most successful increment of the '*' character.  Next() will increase on every successful call
		/// ensuring a very low search time.
		/// </summary>
		protected ulong NamingServiceCounter;
		
		/// <summary>
		/// Call this function from all naming service aware methods to initialize search.  
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		
		/// <summary>
		/// Returns the next key matching the naming service pattern that is not yet in use, advancing the counter.
		/// </summary>
		/// <returns>An unused key.</returns>
		protected override string NextKey()
		{
			String result = NamingServicePattern;
			// The counter starts at 1 after ResetNamingServiceCounter, so the first candidate name
			// is "New Item (1)".
			result = result.Replace( "*", NamingServiceCounter.ToString() );
			
			// Existing keys are skipped until a free name is found; the counter ends one past the
			// number that was returned.
			while( m_collection.ContainsKey( result ) == true )
			{
				result = AomMapNamingServiceString.Next( result, NamingServicePattern );
				NamingServiceCounter++;
			}
			
			NamingServiceCounter++;
			return result;
		}
		#endregion Naming Service
		
		#region Object Methods
		/// <summary>
		/// Returns a String that represents the current DriveCollection.
		/// </summary>
		/// <returns>The XML string</returns>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion Object Methods

		#region Static Members
		#region Reflection 
		/// <summary>
		/// The assembly holding a subclass to manufacture instead of DriveCollection.
		/// </summary>
		public static new Assembly SubClassAssembly;
		/// <summary>
		/// The name of a subclass to manufacture instead of DriveCollection.
		/// </summary>
		public static new string SubClassName;

		/// <summary>
		/// The fully qualified class name associated with this class.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.DriveCollection";
		#endregion Reflection
		#endregion Static Members
	}
	#endregion AM.DriveCollection
}
