using System;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;

namespace Seldavo.AM
{
	#region WellKnownControlPanelAppletDictionary Class
	
	// Map of WellKnownControlPanelApplet rules keyed by Path, and the key is kept in step with
	// each applet's Path property.
	[Serializable]
#region [Schema Definition]

	[AomXmlClass(FullyQualifiedName = "AM.WellKnownControlPanelAppletDictionary")]

#endregion

	public class WellKnownControlPanelAppletDictionary: AomMap< String, WellKnownControlPanelApplet >
	{
	    public new static string AomStaticSchemaClassName = "AM.WellKnownControlPanelAppletDictionary";
	    public static string NamingServicePattern = "New Item (*)";

	#region [Fields]

	public static Assembly SubClassAssembly;
	public static string SubClassName;
	protected ulong NamingServiceCounter;
	
	#endregion // [Fields]

	#region [Methods]

	#region <Constructor>
	
	protected WellKnownControlPanelAppletDictionary() : base()
	{
	    // Both constructors bind the key to "Path". A map built without this would have no key
	    // property for SetKeyProperty and GetKeyProperty.
	    SetKey( "Path" );
	}
	
	protected override void SetKeyProperty( AomObjectBase o, Object value)
	{
	    ((WellKnownControlPanelApplet) o).Path= ((string) value);
	}	
	
	
	protected override Object GetKeyProperty(AomObjectBase o)
	{
	    return ((WellKnownControlPanelApplet) o).Path; 
	}
	
	
	protected override AomObjectBase ManufactureElementInstance()
	{
	            return WellKnownControlPanelApplet.ManufactureInstance();
	}
	public WellKnownControlPanelAppletDictionary( System.Collections.Generic.IEqualityComparer<string> theComparer ): base( theComparer )
	{
	    SetKey( "Path" );
	}
	public static WellKnownControlPanelAppletDictionary ManufactureInstance()
	{
	    WellKnownControlPanelAppletDictionary result = null;

	    if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
	    {
	        Type type = SubClassAssembly.GetType( SubClassName );
	        // The registered subclass must expose a static ManufactureInstance that takes one bool
	        // argument. A result of the wrong type becomes null and triggers the exception below.
	        result = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false } ) as WellKnownControlPanelAppletDictionary;
	        if (result == null)
	        {
//		   (we do it this way - instead of using Activator.CreateInstance() - because our implementation could be a private class).
	        }
	    }
	    else
	    {

	        // Path keys compare case-insensitively under the invariant culture, so paths that
	        // differ only in letter case collide.
	        result = new WellKnownControlPanelAppletDictionary( StringComparer.InvariantCultureIgnoreCase );
	      }

	    if (result == null)
	    {
	        throw new AomApplicationException( "ERROR: Failed to create an instance of class WellKnownControlPanelAppletDictionary" );
	    }

	    // Reset runs before the array view is attached, so each new map starts empty with its own
	    // array.
	    result.Reset();

	    AomArray<WellKnownControlPanelApplet> anArray= AomArray<WellKnownControlPanelApplet>.ManufactureInstance(true);
	    result.ArrayView= anArray;

	    return result;
	}
	
	
#endregion // <Constructor>
	#region <Aom Class Meta Information>
	
	///<Summary>
	/// Returns the aom properties of the static schema corresponding to this class's schema class.
	/// NOTE: It is not equal to AomStaticSchemaClassName when this class is of an application specific *sub class*,
	/// in which case this will return the base schema of the sub class.
	///</Summary>
	[Category("Aom Schema Definition")]
	public override string AomSchemaClassName
	{
	get
	{
		return "AM.WellKnownControlPanelAppletDictionary";
	}
	}
	
	///<Summary>
	/// Returns the static aom schema that contains static aom schema information related to this aom object.
	/// NOTE: This is the static schema corresponding to this class's schema class, NOT what the base static schema 
	/// would be if this class is of an application specific *sub class*.
	///</Summary>
	[Category("Aom Schema Definition")]
	public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
	{
	get
	{
		return AMSchema.Definition;
	}
	}
	
	protected override void ResetNamingServiceCounter()
	{
	    NamingServiceCounter = 1;
	}	
	
	/// <summary>
	/// Produces "New Item (n)" from the counter, e.g. counter 1 gives "New Item (1)". If that name
	/// exists, it is advanced with AomMapNamingServiceString.Next and the counter is raised once
	/// per attempt.
	/// </summary>
	protected override String NextKey()
	{
	   String newName = NamingServicePattern;
	   newName = newName.Replace( "*", NamingServiceCounter.ToString() );
	
	   // ensure the new key is in fact unique and new
	   while ( m_collection.ContainsKey( newName ) )
	   {
	      newName = AomMapNamingServiceString.Next( newName, NamingServicePattern );
		NamingServiceCounter++;
	   }
	
	   // The final raise means the next call starts after the name returned here.
	   // ResetNamingServiceCounter puts the counter back to 1.
	   NamingServiceCounter++;
	   return newName;
	}
	
	#endregion //  <Aom Class Meta Information>

	#region [Xml Serialization]
	
	public override String ToString() // no, don't use a parameter here because its meaning consistency comes from the base class ( we don't want a new signature for this )
	{
	    return this.Xml;
	}
	#endregion // [Xml Serialization]
	#region [Bulk Transaction Methods]
	
	#endregion // [Bulk Transaction Methods]
	#region [Relation Methods - To Parent]
	
	#endregion // [Relation Methods - To Parent]
	#region [Relation Methods - To Children]
	
	#endregion // [Relation Methods - To Children]
	#region [Naming Service Methods]
	#endregion // [Naming Service Methods]

	#region [Query]
	
	#endregion // [Query]

	#region [Misc]
	
	#endregion // [Misc]

	#endregion // [Methods]
	
    }
    #endregion // WellKnownControlPanelAppletDictionary
}
