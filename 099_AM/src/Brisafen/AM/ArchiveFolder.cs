using System;
using System.ComponentModel;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

using Brisafen;


namespace Brisafen.AM
{
  /// <summary>
  /// Class <code>ArchiveFolder</code> represents Aom class <I>ArchiveFolder</I>. 
  /// Documentation for class <I>ArchiveFolder</I>: No documentation provided.
  /// </summary>
  [Serializable()]
  [AomXmlClass( FullyQualifiedName="AM.ArchiveFolder" )]
  public class ArchiveFolder: AomObject
  {
    /// <summary>
    /// The assembly that holds the subclass to be created instead of this class. 
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly;
    /// <summary>
    /// The full type name of the subclass to be created instead of this class. 
    /// </summary>
    public static string SubClassName;
    /// <summary>
    /// The AomStaticSchemaClassName name that represents the FQ Name of the class. 
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.ArchiveFolder";
    /// <summary>
    /// Defines the name of the Path aom attribute.
    /// </summary>
    public const string PathSchemaName = "Path";

    /// <summary>
    /// Constructor protected for <code>ArchiveFolder</code> class to prevent initialization without <code>ManufactureInstance</code> method. 
    /// </summary>
    protected ArchiveFolder(): base(){}

    /// <summary>
    /// Contructs an instance of ArchiveFolder. 
    /// When ArchiveFolder is overriden by a subclass, 
    /// the ArchiveFolder.SubClassAssembly property and ArchiveFolder.SubClassName property 
    /// must be set to the subclass.
    /// </summary>
    /// <returns>An instance of <code>ArchiveFolder</code></returns>
    public static ArchiveFolder ManufactureInstance()
    {
      ArchiveFolder instance = null;
      
      // A registered subclass is built through its own static ManufactureInstance, found by
      // reflection; both the assembly and a non-empty type name must be set, otherwise this class
      // is created directly.
      if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
      {
          // This class is inherited
          Type thisType = SubClassAssembly.GetType( SubClassName );
          // GetType returns null for an unknown name, so a wrong SubClassName fails here rather
          // than at the null check below; a result that is not an ArchiveFolder becomes null
          // through the cast.
          instance = thisType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as ArchiveFolder;
      }
      else
      {
        instance = new ArchiveFolder();
      }
      
      if ( instance == null )
      {
        throw new AomApplicationException( "ERROR: Failed to create an instance of class ArchiveFolder" );
      }
      
      // Reset runs on every path, including the subclass one, so callers always receive an object
      // in its initial state.
      instance.Reset();
 
      return instance;
    }
    
    /// <summary>
    /// AomSchemaClassName gets the name of the class associated with AomObject.
    /// </summary>
    [Category( "Aom Schema Definition" )]
    public override string AomSchemaClassName
    {
        get { return "AM.ArchiveFolder"; }
    }

    /// <summary>
    /// Returns aom schema definition. 
    /// </summary>
    [Category( "Aom Schema Definition" )]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
        get { return AMSchema.Definition; }
    }

    /// <summary>
    /// Gets the value of Path Aom Attribute of the current object.
    /// </summary>
    [AomXmlAttribute()]
    public string Path
    {
      get
      {    
        object objectValue;

        // A value stored on the object wins; with none stored, the schema default is returned, so
        // an unset Path still reads as a string.
        if( m_attributes.TryGetValue( PathSchemaName, out objectValue ) )
        {
            return Convert.ToString( objectValue );
        }
        else if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ArchiveFolder.Path", out AomAttribute aomAttribute ) )
        {
            return Convert.ToString( aomAttribute.Default );
        }
        else
        {
            throw new ApplicationException("ERROR: The attribute 'AM.ArchiveFolder.Path' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
        }
      }
      
      set
      {
      	bool defaultValueUsed = false;
      	
        // The before state is the stored value or, if never set, the schema default, and
        // defaultValueUsed tells listeners which one it was.
        if( !m_attributes.TryGetValue( PathSchemaName, out object oBeforeState ) )
        {
	        if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ArchiveFolder.Path", out AomAttribute aomAttribute ) )
            {
	          oBeforeState = Convert.ToString( aomAttribute.Default );
	          defaultValueUsed = true;
	        }
        }
        var args = new PropertyArgs( this, PathSchemaName, true, value, oBeforeState, defaultValueUsed );

        // Changing listeners run before the store, so an exception thrown here leaves the stored
        // value untouched.
        OnChanging( this, args );

        // The value is stored before the transaction begins, so it stays in place if OnChanged
        // throws unless Undo or Rollback restores it.
        m_attributes[PathSchemaName] = value;

        Manager tm = TransactionManager;
        try
        {   
		   // If we are part of a transaction, put a wrapper of begin/commit around the OnChanged
		   // and property change notifications.
		   
		   if( tm != null )
		   	 tm.BeginTransaction(); 
		    	
           // The same args object is reused, marked Modified, for the changed notification.
           args.Type = ValroTro.Aom.Events.Action.Modified;
           OnChanged( this, args );
           OnPropertyChanged( PathSchemaName );
           
		   if( tm != null )
		     tm.Commit(); 
        }
        catch( Exception e )
        {
            // A business rule violation undoes the transaction, while any other failure rolls it
            // back; with no transaction manager nothing is reverted and the new value remains.
            if( e is AomBusinessRuleViolationException )
            {
              if( tm != null )
              { 	
				   tm.Undo();
              }
            }
            else // other exception
            {
              if( tm != null )
              { 	
              	// If we get any exceptions other than the one explicit raised by the business rule, then the transaction is aborted
                tm.Rollback();
                }
            }
            // Rethrowing with "throw e" resets the stack trace to this setter.
            throw e;
        }
      }
    }
    
    /// <summary>
    /// ToString overriden to return Xml.
    /// </summary>
    public override string ToString()
    {
        // The text form is the object's Xml, not a display name.
        return Xml;
    }
  
  }
}
