/*
 * Collects WellKnownControlPanelApplet rule items in a map keyed by each applet's Path. The static
 * factory either delegates to a configured subclass through reflection or builds the map with a
 * case-insensitive invariant comparer, then resets it and gives it a new array view. Key access
 * casts elements to WellKnownControlPanelApplet, and new elements come from that class's own
 * factory. Generated keys come from a shared pattern and a counter kept per map.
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
	[ AomXmlClass( FullyQualifiedName = "AM.WellKnownControlPanelAppletDictionary" )]
	public class WellKnownControlPanelAppletDictionary : AomMap< String, WellKnownControlPanelApplet >
	{
		/// <summary>
		/// Reflection-based creation is chosen only when this assembly is set and SubClassName is
		/// non-null and non-empty.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		protected UInt64 NamingServiceCounter;
		protected WellKnownControlPanelAppletDictionary( ) 
		{
			// Path is registered as the key property here and in the comparer-taking constructor,
			// matching what GetKeyProperty and SetKeyProperty read and write.
			SetKey( "Path" );
		}
		protected override void SetKeyProperty( AomObjectBase o, Object value )
		{
			( ( WellKnownControlPanelApplet ) o ).Path = ( string ) value;
		}
		protected override Object GetKeyProperty( AomObjectBase o )
		{
			return( ( WellKnownControlPanelApplet ) o ).Path;
		}
		protected override AomObjectBase ManufactureElementInstance( )
		{
			return( WellKnownControlPanelApplet.ManufactureInstance( ) );
		}
		public WellKnownControlPanelAppletDictionary( IEqualityComparer< String > theComparer ) : base( theComparer )
		{
			SetKey( "Path" );
		}
		public static WellKnownControlPanelAppletDictionary ManufactureInstance( )
		{
			WellKnownControlPanelAppletDictionary managedObject =  null;
			if ( (SubClassAssembly != null) && ( SubClassName != null ) && ( SubClassName.Length > 0 ) )
			{
				Type t = SubClassAssembly.GetType( SubClassName);
				managedObject = t.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false} ) as WellKnownControlPanelAppletDictionary;
			}
			else
			{
				// With this comparer, keys differing only in letter case, such as "Control" and
				// "control", count as the same key.
				managedObject = new WellKnownControlPanelAppletDictionary( StringComparer.InvariantCultureIgnoreCase );
			}
			// Either a failed reflection result or a null from the subclass factory ends here as
			// an AomApplicationException.
			if ( managedObject == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class WellKnownControlPanelAppletDictionary" );
			}
			managedObject.Reset( );
			AomArray< WellKnownControlPanelApplet > theArray = AomArray< WellKnownControlPanelApplet  >.ManufactureInstance( true );
			managedObject.ArrayView = theArray;

			return( managedObject );
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get 
			{
				return "AM.WellKnownControlPanelAppletDictionary";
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
		public static string AomStaticSchemaClassName = "AM.WellKnownControlPanelAppletDictionary";
		/// <summary>
		/// Shared by all maps of this class; the asterisk is replaced by the current counter value.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		protected override void ResetNamingServiceCounter( )
		{
			NamingServiceCounter = 1;
		}
		/// <summary>
		/// Starting from counter 3 when "New Item (3)" already exists, the loop replaces the name
		/// with the one from AomMapNamingServiceString.Next and raises the counter to 4, repeats
		/// until the name is free, and the final increment leaves the counter one past that.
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
		/// <summary>
		/// Returns the map's Xml serialization.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
