using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Permissions;
using System.Linq;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions ;
using Teltero.AM;


namespace Teltero.AM
{
    // <summary>
    // An ordered collection of ArchiveFolders
    // </summary>
	#region Class ArchiveFolderCollection	
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.ArchiveFolderCollection" )]
	public class ArchiveFolderCollection : AomArray<ArchiveFolder>
	{	
#region Class Members
		
		/// <summary>
		/// When SubClassAssembly and a non-empty SubClassName are set, both factories build the
		/// named subclass through its own static ManufactureInstance(bool) instead of this class.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static String SubClassName = null;
		public static String AomStaticSchemaClassName = "AM.ArchiveFolderCollection" ;
#endregion

#region Constructors
		
		/// <summary>
		/// This constructor has the protected access modifier. For any new AomObjects, AomCollections, AomArrays or types inherited from these, the ManufactureInstance factory method of the class must be used.
		/// </summary>
        protected ArchiveFolderCollection(bool isViewArray) : base(isViewArray)
        {			
            // Replaces the base storage with a plain List, so the order of folders is their
            // insertion order and the indexer reaches them by position.
            m_collection = new List<ArchiveFolder>() ;
        }
		
		/// <summary>
		/// Factory method. For any new AomObjects, AomCollections, AomArrays or types inherited from these, the ManufactureInstance factory method of the class must be used.
		/// </summary>
		public static ArchiveFolderCollection ManufactureInstance()
		{
			ArchiveFolderCollection aomInstance = null ;
			
			//Create an instance of the super class, or the sub class if one has been set
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The subclass must offer a static ManufactureInstance(bool); false is passed to
				// match this overload.
				aomInstance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null, null, new object[] {false}) as ArchiveFolderCollection ;

				//If the aomInstance is null, the instance of the AOM class cannot be created
				if(aomInstance == null)
				{					
				}
			}
			else
			{
				aomInstance = new ArchiveFolderCollection(false) ;
			}
			
			//If the aomInstance is null, the instance of the AOM class cannot be created
			if(aomInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolderCollection") ;
			}
            	
			// Reset runs before the instance is returned, on both the subclass path and the direct
			// path.
			aomInstance.Reset();	//It is important to reset the manufactured instance.
			return aomInstance ;
		}
		
		/// <summary>
		/// Factory method. For any new AomObjects, AomCollections, AomArrays or types inherited from these, the ManufactureInstance factory method of the class must be used.
		/// </summary>
		public static ArchiveFolderCollection ManufactureInstance( bool isViewArray )
		{
			ArchiveFolderCollection aomInstance = null ;
			
			//Create an instance of the super class, or the sub class if one has been set
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				aomInstance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null, null, new object[] {isViewArray}) as ArchiveFolderCollection ;

				//If the aomInstance is null, the instance of the AOM class cannot be created
				if(aomInstance == null)
				{					
				}
			}
			else
			{
				aomInstance = new ArchiveFolderCollection(isViewArray) ;
			}
			
			//If the aomInstance is null, the instance of the AOM class cannot be created
			if(aomInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolderCollection") ;
			}
            	
			aomInstance.Reset();	//It is important to reset the manufactured instance.
			return aomInstance ;
		}
#endregion

#region Implement Virtual Methods from the Base Types

     	
        /// <summary>
        /// New elements are created through the ArchiveFolder factory, so they pick up its subclass
        /// substitution and its Reset.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance() //Return an instance of type AomObject that can be used as an element 
        { 
            return ArchiveFolder.ManufactureInstance(); 
        } 
#endregion

#region Properties
		
		
#region AomSchemaClassName, AomSchemaDefinition, ... etc
		
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get { return AomStaticSchemaClassName ; }
		}
		
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return Teltero.AMSchema.Definition ; }
		}
#endregion

	
#endregion
    
    // <summary>
    // Get/Set an <c>ArchiveFolder</c> at the specified index position in this <c>ArchiveFolderCollection</c>
    // </summary>
    public ArchiveFolder this[Int32 index]
    {
        get
        {
            return m_collection[index] ;
        }
        set
        {
            m_collection[index] = value ;
        }
    }
   
		public override string ToString()
		{
			return Xml;
		}
	}
	#endregion ArchiveFolderCollection
	
	    
	
}
