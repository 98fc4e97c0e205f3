using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace AM
{
#region NetworkConnectionCollection

/// <summary>Defines the <see cref="NetworkConnectionCollection" /> class
///   A collection of NetworkConnection objects keyed by &lt;Path>.
/// </summary>
[Serializable]
[AomXmlClass( FullyQualifiedName="AM.NetworkConnectionCollection" )]
public class NetworkConnectionCollection : AomMap<string, NetworkConnection>
{
    #region Public Initialisation
    /// <summary>The assembly in which the subclass of <see cref="NetworkConnectionCollection" /> resides (if specified).</summary>
    public static Assembly    SubClassAssembly = null;
    /// <summary>The name of the subclass of <see cref="NetworkConnectionCollection" /> (if specified).</summary>
    public static string      SubClassName = null;
    /// <summary>'Safe-For-Initialising' instances of this class.<p>
    /// All objects manufactured in this way should be deleted when no longer used with the Delete method.
    /// </summary>

    protected NetworkConnectionCollection()
    {
        // The key MUST be set first before
        // we set the key accessor methods.
        SetKey("Path");
    }
   
    /// <summary>
    /// Manufactures a new instance of this type.<br />
    /// <br />
    /// NOTE:  There should only ever be a single representation of any object instance.<br />
    /// If you use the same instance elsewhere DO NOT call Delete on this instance.<p>
    /// All objects manufactured in this way should be deleted when no longer used with the Delete method.
    /// </summary>
    /// <returns>The instance created.</returns>
    public static NetworkConnectionCollection ManufactureInstance()
    {
        NetworkConnectionCollection theInstance = null;
        // A subclass is used only when both the assembly and a non-empty name are set.
        if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
        {
           Type subClassObject = SubClassAssembly.GetType( SubClassName );

            // Unlike the element factory, the subclass factory here must take one bool argument,
            // given as false.
            theInstance = subClassObject.InvokeMember( "ManufactureInstance",
                                                         BindingFlags.InvokeMethod,
                                                         /* (Binder) */ null,
                                                         /* (target) */ null,
                                                         /* (args[]) */ new object[]{false} ) as NetworkConnectionCollection;
        }
        else
        {
            // Keys compare case-insensitively under the invariant culture, so "New Item (1)" and
            // "new item (1)" are the same key.
            theInstance = new NetworkConnectionCollection((IEqualityComparer<string>)StringComparer.InvariantCultureIgnoreCase);
        }

        if( theInstance == null )
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class NetworkConnectionCollection");
        }

        // Reset runs before the array view is attached, so the reset cannot clear the view.
        theInstance.Reset();

       // Every instance gets a new array view, including those built by a subclass factory.
       AomArray<NetworkConnection> theArrayView = AomArray< NetworkConnection >.ManufactureInstance(true);

       theInstance.ArrayView = theArrayView;

        return theInstance;
    } // End ManufactureInstance (static)
    #endregion

    #region Public Attributes
    /// <summary>
    /// Gets the class name in the schema which relates to this object.
    /// </summary>
    [CategoryAttribute("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
        get { return "AM.NetworkConnectionCollection"; }
    }

    /// <summary>
    /// Gets the schema definition of this object.
    /// </summary>
    [CategoryAttribute("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
        get { return AMSchema.Definition; }
    }
    #endregion Public Attributes

    #region Public Operations
    /// <summary>Must be overridden in all non abstract subclasses.
    /// <p>Must only be called from within the naming service.
    /// <br />Must only be called from within the constructor.
    /// <br />Must not include any transaction functionality or any business logic or context validation.
    /// <br />Must not include some existing code to 'tidy up'.
    /// <p>These should only be placed in the constructor so as to avoid any possibly recursive calls caused by calling library code that creates an instance of this class.
    /// </summary>
    ///<value>The GetKeyProperty method is called by AXDL.Object.AomMap to safely get the property with which the object is keyed.</value>
    protected override object GetKeyProperty(AomObjectBase o)
    {
       // The key is read from the element's Path, matching the "Path" key name set in the
       // constructors.
       return ((NetworkConnection)o).Path;
    }

    /// <summary>Must be overridden in all non abstract subclasses.
    /// <p>These should only be placed in the constructor so as to avoid any possibly recursive calls caused by calling library code that creates an instance of this class.
    /// </summary>
    ///<value>Called from the constructor when the Map is created.</value>
    protected override void SetKeyProperty(AomObjectBase o, object value)
    {
       ((NetworkConnection)o).Path = (string)value;
    }

    /// <summary>Must be overridden in all non abstract subclasses.
    /// <p>Creates and returns an instance of the underlying element type.
    /// The element created is not associated with this or any other collection.
    /// This is solely used by the AomUndoMechanism to create object replications.</value>
    protected override AomObjectBase ManufactureElementInstance()
    {
       // Goes through the factory so a configured NetworkConnection subclass is also used for undo
       // copies.
       return NetworkConnection.ManufactureInstance();
    }
    #endregion Public Operations

    #region Construction
    /// <summary>Creates an instance of the NetworkConnectionCollection object.<p>
    /// This is intended to be protected.<p>
    /// Must be overridden in all none abstract subclasses.
    /// </summary>
    public NetworkConnectionCollection( IEqualityComparer<string> theComparer )
      : base( theComparer )
    {
        // The key MUST be set first before
        // we set the key accessor methods.
        SetKey("Path"); }
    #endregion Construction

    #region Naming Service
    /// <summary>Used when attributing Keys to objects within the collective based on the NamingServicePattern.
    /// <p>Used to set the counter back to 1.<br/>This method does NOT have to be overridden by all clients.<br/>
    /// <p>Only the naming service should use this method.
    /// </summary>
    protected override void ResetNamingServiceCounter()
    {
        // Restarts numbering; keys already in use are still skipped by NextKey.
        NamingServiceCounter = 1;
    }

    /// <summary>The counter is used to denote the next key value when an item is added to the collective with no specified key.
    /// </summary>
    protected UInt64 NamingServiceCounter = 1;

    /// <summary>Used to inform the collective object as to what the value of the chararcter (*) is that is to be used by the NamingServicePattern.
    /// <p>This method must be overridden by all none abstract clients that use the naming service.<br/>
    /// <p>Only the naming service should use this method.
    /// </summary>
    protected override string NextKey()
    {
        // Only the first '*' matters; with the default pattern and counter 3 this gives "New Item
        // (3)".
        string nextkey = NamingServicePattern;
        nextkey = nextkey.Replace("*", NamingServiceCounter.ToString());
        // Taken keys are skipped, so the result is always a key not yet in the collection.
        while( m_collection.ContainsKey(nextkey) )
        {
            nextkey = AomMapNamingServiceString.Next( nextkey, NamingServicePattern );
            // The counter advances with each skipped key so it stays in step with the generated
            // name.
            NamingServiceCounter++;
        }
        // Advances past the key being returned so the next call starts one higher, e.g. 4 after
        // "New Item (3)".
        NamingServiceCounter++;
       return nextkey;
    }

    /// <summary>
    /// The naming service pattern is used used to attribute keys to elements added to the collective.
    /// <p>The naming service only works as long as the '*' character is only used once within the string.
    /// <p>For example:
    /// <br/>the pattern "New Element" will result in objects being identified as New Element, New Element1, New Element2, ...
    /// <br/>the pattern "New Element (*)" will result in objects being identified as New Element (1), New Element (2), New Element (3), ...
    /// 
    /// </summary>
    public static string NamingServicePattern = "New Item (*)";
    #endregion

    #region Public Methods

    /// <summary>Returns a string of XML representing this object and its descendants or a diagnostic string if there is no summary.</summary>
    /// <returns>An XML summary or a diagnostic string.</returns>
    public override string ToString()
    {
        return Xml;
    }
    #endregion // Public Methods
    #region Public Representation of Underlying Schema definition
    /// <summary>
    /// The definition of the class in the XML schema.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.NetworkConnectionCollection";
    #endregion


} // End Class NetworkConnectionCollection

#endregion // End Class NetworkConnectionCollection
}
