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
	#region WebInstallationDictionary Class
	
	// Map of WebInstallation entries keyed by their Path, so setting an entry's key also sets its
	// Path and the two never differ.
	[Serializable]
#region [Schema Definition]

	[AomXmlClass(FullyQualifiedName = "AM.WebInstallationDictionary")]

#endregion

	public class WebInstallationDictionary: AomMap< String, WebInstallation >
	{
	    public new static string AomStaticSchemaClassName = "AM.WebInstallationDictionary";
	    public static string NamingServicePattern = "New Item (*)";

	#region [Fields]

	public static Assembly SubClassAssembly;
	public static string SubClassName;
	protected ulong NamingServiceCounter;
	
	#endregion // [Fields]

	#region [Methods]

	#region <Constructor>
	
	/// <summary>
	/// The key is bound to the "Path" property here and in the public constructor, since the base
	/// map reads and writes keys through SetKeyProperty and GetKeyProperty.
	/// </summary>
	protected WebInstallationDictionary() : base()
	{
	    SetKey( "Path" );
	}
	
	protected override void SetKeyProperty( AomObjectBase o, Object value)
	{
	    ((WebInstallation) o).Path= ((string) value);
	}	
	
	
	protected override Object GetKeyProperty(AomObjectBase o)
	{
	    return ((WebInstallation) o).Path; 
	}
	
	
	protected override AomObjectBase ManufactureElementInstance()
	{
	            return WebInstallation.ManufactureInstance();
	}
	public WebInstallationDictionary( System.Collections.Generic.IEqualityComparer<string> theComparer ): base( theComparer )
	{
	    SetKey( "Path" );
	}
	public static WebInstallationDictionary ManufactureInstance()
	{
	    WebInstallationDictionary result = null;

	    // When a subclass is registered, its own static ManufactureInstance is called through
	    // reflection with one false argument, so that subclass must declare a matching static
	    // method.
	    if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
	    {
	        Type type = SubClassAssembly.GetType( SubClassName );
	        // The "as" cast leaves result null if the subclass returns something other than a
	        // WebInstallationDictionary, and the null check below then throws.
	        result = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false } ) as WebInstallationDictionary;
	        if (result == null)
	        {
//		   (we do it this way - instead of using Activator.CreateInstance() - because our implementation could be a private class).
	        }
	    }
	    else
	    {

	        // Without a registered subclass, keys compare case-insensitively under the invariant
	        // culture, so "C:\App" and "c:\app" are the same entry.
	        result = new WebInstallationDictionary( StringComparer.InvariantCultureIgnoreCase );
	      }

	    if (result == null)
	    {
	        throw new AomApplicationException( "ERROR: Failed to create an instance of class WebInstallationDictionary" );
	    }

	    // Reset runs before ArrayView is set, so every instance starts from a cleared state with a
	    // fresh array view.
	    result.Reset();

	    AomArray<WebInstallation> anArray= AomArray<WebInstallation>.ManufactureInstance(true);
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
		return "AM.WebInstallationDictionary";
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
	/// Builds a default key from NamingServicePattern, e.g. counter 3 gives "New Item (3)". If that
	/// key is taken, the name is advanced until a free one is found, and the counter moves past
	/// every name that was tried.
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
	
	   // The counter is raised once more after a name is chosen, so the next call begins after the
	   // name just handed out.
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
    #endregion // WebInstallationDictionary
}
