/*
 * Holds WebInstallation objects in a map keyed by each element's Path string, with creation routed
 * through a factory that can hand the work to a configured subclass. ManufactureInstance builds
 * the map with a case-insensitive invariant comparer, resets it and attaches a new array view. The
 * key accessors cast an element and read or write its Path, and ManufactureElementInstance
 * supplies fresh elements. When a key must be invented, NextKey fills the shared pattern with a
 * per-map counter and steps past names already in use.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AM;
namespace Brisafen.AM
{
	[ Serializable( )]
	[ AomXmlClass( FullyQualifiedName = "AM.WebInstallationDictionary" )]
	public class WebInstallationDictionary : AomMap< String, WebInstallation >
	{
		/// <summary>
		/// Creation goes through reflection only when this assembly and a non-empty SubClassName
		/// are both set; otherwise ManufactureInstance constructs this class directly.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		/// <summary>
		/// Per-map counter that NextKey substitutes for the asterisk in the pattern;
		/// ResetNamingServiceCounter puts it back to 1.
		/// </summary>
		protected UInt64 NamingServiceCounter;
		protected WebInstallationDictionary( ) 
		{
			SetKey( "Path" );
		}
		protected override void SetKeyProperty( AomObjectBase o, Object value )
		{
			( ( WebInstallation ) o ).Path = ( string ) value;
		}
		protected override Object GetKeyProperty( AomObjectBase o )
		{
			return( ( WebInstallation ) o ).Path;
		}
		protected override AomObjectBase ManufactureElementInstance( )
		{
			return( WebInstallation.ManufactureInstance( ) );
		}
		public WebInstallationDictionary( IEqualityComparer< String > theComparer ) : base( theComparer )
		{
			SetKey( "Path" );
		}
		public static WebInstallationDictionary ManufactureInstance( )
		{
			WebInstallationDictionary managedObject =  null;
			if ( (SubClassAssembly != null) && ( SubClassName != null ) && ( SubClassName.Length > 0 ) )
			{
				Type t = SubClassAssembly.GetType( SubClassName);
				// The subclass's static ManufactureInstance result is cast with as, so an object
				// of any other type becomes null and is rejected by the check below.
				managedObject = t.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false} ) as WebInstallationDictionary;
			}
			else
			{
				managedObject = new WebInstallationDictionary( StringComparer.InvariantCultureIgnoreCase );
			}
			if ( managedObject == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class WebInstallationDictionary" );
			}
			// Maps from either creation path are reset and then get their own newly made array
			// view before being returned.
			managedObject.Reset( );
			AomArray< WebInstallation > theArray = AomArray< WebInstallation  >.ManufactureInstance( true );
			managedObject.ArrayView = theArray;

			return( managedObject );
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get 
			{
				return "AM.WebInstallationDictionary";
			}
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get 
			{
				return AMSchema.Definition;
			}
		}
		public static string AomStaticSchemaClassName = "AM.WebInstallationDictionary";
		/// <summary>
		/// Static, so changing it changes the generated names for every map of this class.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		protected override void ResetNamingServiceCounter( )
		{
			NamingServiceCounter = 1;
		}
		/// <summary>
		/// With the counter at 1 and no "New Item (1)" key, the loop is skipped, "New Item (1)" is
		/// returned and the counter ends at 2. Each clash moves the string on through
		/// AomMapNamingServiceString.Next and adds one more to the counter.
		/// </summary>
		protected override String NextKey( )
		{
			String namingServiceString = NamingServicePattern;
			namingServiceString = namingServiceString.Replace( "*", NamingServiceCounter.ToString() );
			while ( m_collection.ContainsKey( namingServiceString ) )
			{
				namingServiceString = AomMapNamingServiceString.Next( namingServiceString, NamingServicePattern );
				NamingServiceCounter += 1;
			}
			NamingServiceCounter += 1;

			return namingServiceString;
		}
		public override string ToString()
		{
			return Xml;
		}
	}
}
