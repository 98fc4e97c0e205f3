using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

using Brisafen;

namespace Brisafen.AM
{
  /// <summary>
  /// Class <code>ArchiveFolderCollection</code> represents a typed array for Aom class <I>ArchiveFolder</I>. 
  /// Documentation for class <I>ArchiveFolder</I>: No documentation provided.
  /// </summary>
  [Serializable()]
  [AomXmlClass( FullyQualifiedName="AM.ArchiveFolderCollection" )]
  public class ArchiveFolderCollection: AomArray<ArchiveFolder>
  {
    /// <summary>
    /// The assembly that holds the subclass to be created instead of this class. 
    /// </summary>
    public static Assembly SubClassAssembly;
    /// <summary>
    /// The full type name of the subclass to be created instead of this class. 
    /// </summary>
    public static string SubClassName;
    /// <summary>
    /// The AomStaticSchemaClassName name that represents the FQ Name of the class. 
    /// </summary>    
    public static string AomStaticSchemaClassName = "AM.ArchiveFolderCollection";

    //*****************************************
    // protected constructors
    //*****************************************

    /// <summary>
    /// Constructor protected for <code>ArchiveFolderCollection</code> class to prevent 
    /// initialization without <code>ManufactureInstance</code> method. 
    /// </summary>
    protected ArchiveFolderCollection(bool isViewArray)
      : base( isViewArray )
    {
       // Every instance starts with its own empty list, which the indexer reads and writes.
       m_collection = new List<ArchiveFolder>();
    }

    /// <summary>
    /// Contructs an instance of ArchiveFolderCollection. 
    /// When ArchiveFolderCollection is overriden by a subclass, 
    /// the ArchiveFolderCollection.SubClassAssembly property and ArchiveFolderCollection.SubClassName property 
    /// must be set to the subclass.
    /// </summary>
    /// <returns>An instance of <code>ArchiveFolderCollection</code></returns>
    public static ArchiveFolderCollection ManufactureInstance()
    {
      ArchiveFolderCollection instance = null;
      
      // Same subclass rule as ArchiveFolder, except the subclass's ManufactureInstance is called
      // with a single false argument, so the subclass must accept a bool isViewArray.
      if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
      {
          // This class is inherited
          Type thisType = SubClassAssembly.GetType( SubClassName );
          instance = thisType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false} ) as ArchiveFolderCollection;
      }
      else
      {
         instance = new ArchiveFolderCollection( false );
         // Set Index After instance is created as Index constructor needs instance information
         if ( instance != null )
         {
            // The index property name is empty, so the block below never runs and no index is
            // registered for this collection.
            string indexProperty = "";
            if( indexProperty.Length > 0 )
            {
                AomCommonBase commonBase = null;
                AMSchema.Definition.IsIndexInInheritanceHierarchy( "Brisafen.AM.ArchiveFolder", "", out commonBase );
                PropertyInfo propInfo = typeof(ArchiveFolder).GetProperty("");
                instance.Indexes[""] = new AomIndex( "", propInfo.PropertyType, instance, commonBase );
                instance.m_indexProperty = indexProperty;
            }
         }
      }
      
      if ( instance == null )
      {
        throw new AomApplicationException( "ERROR: Failed to create an instance of class ArchiveFolderCollection" );
      }
      
      // Reset runs after any index setup on every path before the instance is handed out.
      instance.Reset();
 
      return instance;
    }
    
    /// <summary>
    /// A protected method that is called by clone to make a copy of the array
    /// </summary>
    protected override AomObjectBase ManufactureElementInstance()
    {
		// Cloning builds each element through ArchiveFolder.ManufactureInstance, so a registered
		// ArchiveFolder subclass is honoured for copied elements.
		return ArchiveFolder.ManufactureInstance();
	}    	
    
    /// <summary>
    /// A public method through which the application can call clone to get a copy of the
    /// original array
    /// </summary>
    public static ArchiveFolderCollection ManufactureInstance( bool isViewArray )
    {      
      ArchiveFolderCollection instance = null;
      
      if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
      {
          // This class is inherited
          Type thisType = SubClassAssembly.GetType( SubClassName );
          // The caller's isViewArray is forwarded unchanged to the subclass factory; unlike the
          // parameterless overload, no index setup is attempted on the direct path.
          instance = thisType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{ isViewArray }) as ArchiveFolderCollection;
      }
      else
      {
        instance = new ArchiveFolderCollection( isViewArray );
      }
      
      if ( instance == null )
      {
        throw new AomApplicationException( "ERROR: Failed to create an instance of class ArchiveFolderCollection" );
      }
      
      instance.Reset();
      
      return instance;
    }

    /// <summary>
    /// AomSchemaClassName gets the name of the class associated with AomObject.
    /// </summary>
    [Category( "Aom Schema Definition" )]
    public override string AomSchemaClassName
    {
        get { return "AM.ArchiveFolderCollection"; }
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
    /// Gets or sets the element at the given position. 
    /// </summary>
    public ArchiveFolder this[int index]
    {
       // Out-of-range positions throw ArgumentOutOfRangeException from List; the setter replaces
       // an element without raising any change notification.
       get { return m_collection[index]; }
       set { m_collection[index] = value; }
    }
   
    /// <summary>
    /// ToString overriden to return Xml.
    /// </summary>
    public override string ToString()
    {
        return Xml;
    }
  }
}
