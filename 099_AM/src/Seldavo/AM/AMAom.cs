/*
 * Defines a schema-backed object with a single string attribute, Path, and a typed list of such
 * objects, both tied to the AM schema definition. Reading Path checks the object's own attribute
 * map first and falls back to the static schema default. Writing it raises a changing event,
 * stores the value, and then fires changed notifications inside a transaction when a transaction
 * manager exists. Both types are created through static ManufactureInstance factories. These hand
 * off by reflection to a configured subclass when one is set, and call Reset on the result before
 * returning it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;

namespace Seldavo.AM
{
  [Serializable,
  AomXmlClass(FullyQualifiedName="AM.ArchiveFolder")]
	public class ArchiveFolder: AomObject
	{
    /// <summary>
    /// SubClassAssembly and SubClassName together redirect ManufactureInstance to a subclass. Both
    /// must be set and the name must be non-empty; otherwise ArchiveFolder itself is constructed.
    /// </summary>
    public static Assembly SubClassAssembly;
    public static string SubClassName = null;
    public static string AomStaticSchemaClassName="AM.ArchiveFolder";
    /// <summary>
    /// Key for m_attributes and for the property event args. The static schema lookups use the
    /// fully qualified "AM.ArchiveFolder.Path" instead.
    /// </summary>
    public const string PathSchemaName = "Path";

    /// <summary>
    /// Protected, so code outside the class hierarchy obtains instances through
    /// ManufactureInstance, which also calls Reset.
    /// </summary>
    protected ArchiveFolder()
    {
    }

    [AomXmlAttribute]
		public string Path
    {
      get
      {
        object aomValue;
        // A value stored on this object takes precedence. The schema default is returned only when
        // the key is absent, and either value goes through Convert.ToString.
        if (m_attributes.TryGetValue(PathSchemaName, out aomValue))
        {
          return Convert.ToString(aomValue);
        }
        else
        {
          AomAttribute aomAttribute;
          if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchiveFolder.Path", out aomAttribute))
          {
            return Convert.ToString(aomAttribute.Default);
          }
          else
          {
            throw new System.ApplicationException("ERROR: The attribute 'AM.ArchiveFolder.Path' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
          }
        }
      }
      set
      {
		      object oldValue;
		      bool isDefaultValue = false;
          // The old value reported in the event args is the stored value if present, otherwise the
          // schema default with isDefaultValue set. If the schema lacks the attribute, oldValue
          // stays null and isDefaultValue stays false.
          if (!m_attributes.TryGetValue(PathSchemaName, out oldValue))
          {
            AomAttribute aomAttribute;
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchiveFolder.Path", out aomAttribute))
            {
              oldValue = Convert.ToString(aomAttribute.Default);
              isDefaultValue = true;
            }
          }
		      PropertyArgs args = new PropertyArgs(this, PathSchemaName, true, value, oldValue, isDefaultValue);
              
		      OnChanging(this, args);
        // This runs after OnChanging, so an exception thrown from OnChanging leaves the stored
        // value untouched. The store itself happens before any transaction begins.
        m_attributes[PathSchemaName] = value;

        Manager tm = TransactionManager;

        try 
        {
          if ( tm != null ) { tm.BeginTransaction(); }
          args.Type = ValroTro.Aom.Events.Action.ModifyAttribute;
          OnChanged(this, args);
          OnPropertyChanged(PathSchemaName);
          if ( tm != null ) { tm.Commit(); }
        }
        catch (Exception e) 
        {
          // Business rule violations are undone, while every other exception rolls back. Either
          // way the exception propagates to the setter's caller.
          if ( (e is AomBusinessRuleViolationException) ) 
          { 
            if ( tm != null ) { tm.Undo(); } 
          }
          else 
          { 
            if ( tm != null ) { tm.Rollback(); } 
          }
          throw e;
        }
      }
    }

    public static ArchiveFolder ManufactureInstance()
    {
      ArchiveFolder c = null;
      // On the reflection path, the subclass must expose a static parameterless
      // ManufactureInstance. A result that is not an ArchiveFolder becomes null through the
      // as-cast, and the check below then throws.
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
      {
        Type aomClass = SubClassAssembly.GetType(SubClassName);    
        c = aomClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ArchiveFolder;
      }
      else
      {
        c = new ArchiveFolder();
      }
      
	    if (null == c) 
	    {
        throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class ArchiveFolder");
	    }
	
	    // Reset is applied to every returned instance, whichever path created it.
	    c.Reset();
	    return c;
    }

    [System.ComponentModel.Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
	    get { return "AM.ArchiveFolder"; }
    }
	
	  [System.ComponentModel.Category("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
	    get { return AMSchema.Definition; }
    }
	
    /// <summary>
    /// Returns the Xml representation supplied by the base class rather than a short description.
    /// </summary>
    public override string ToString() { return this.Xml; }
  } // netype AM.ArchiveFolder
/*****************************************************************************/
	[AomXmlClass(FullyQualifiedName="AM.ArchiveFolderCollection")]
	[Serializable]
	public class ArchiveFolderCollection: AomArray<ArchiveFolder>
	{
	
      public static Assembly SubClassAssembly;
      public static string SubClassName = null;
      public static new string AomStaticSchemaClassName = "AM.ArchiveFolderCollection";

      public static ArchiveFolderCollection ManufactureInstance()
      {
        ArchiveFolderCollection c = null;
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
          Type aomClass = SubClassAssembly.GetType(SubClassName);    
          // The parameterless collection factory passes false as isViewArray to the subclass
          // factory.
          c = aomClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as ArchiveFolderCollection;
        }
        else
        {
          c = new ArchiveFolderCollection(false);
          if (c != null)
          {
            string idxProperty = "";
            if (idxProperty.Length > 0)
            {
              AomCommonBase commonBase = null;
              AMSchema.Definition.IsIndexInInheritanceHierarchy("Seldavo.AM.ArchiveFolder", "", out commonBase);
              PropertyInfo pi1 = typeof(ArchiveFolder).GetProperty(idxProperty);
              c.Indexes[idxProperty] = new AomIndex(idxProperty, pi1.PropertyType, c, commonBase);
              c.m_indexProperty = idxProperty;
            }
          }
        }
        
	      if (null == c) 
	      {
          throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class ArchiveFolderCollection");
	      }
	      c.Reset();
	      return c;
      }

	    /// <summary>
	    /// Forwards isViewArray to either the subclass factory or the constructor, then Resets the
	    /// result as the other overload does.
	    /// </summary>
	    public static ArchiveFolderCollection ManufactureInstance(bool isViewArray)
	    {
        ArchiveFolderCollection c = null;
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
          Type aomClass = SubClassAssembly.GetType(SubClassName);
          c = aomClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { isViewArray }) as ArchiveFolderCollection;
        }
        else
        {
          c = new ArchiveFolderCollection(isViewArray);
        }

	      if (null == c) 
	      {
          throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class ArchiveFolderCollection");
	      }
	      c.Reset();
	      return c;
      }
	
      protected ArchiveFolderCollection( bool isViewArray ): base( isViewArray )
      {
        // The base constructor receives isViewArray, and the backing list starts empty here.
        m_collection = new List<ArchiveFolder>();
      }
      
      /// <summary>
      /// Elements are built through ArchiveFolder.ManufactureInstance, so a configured
      /// ArchiveFolder subclass also applies to elements created by the collection.
      /// </summary>
      protected override AomObjectBase ManufactureElementInstance() { return ArchiveFolder.ManufactureInstance(); }
      
      [System.ComponentModel.Category("Aom Schema Definition")]
      public override string AomSchemaClassName
      {
	      get { return "AM.ArchiveFolderCollection"; }
      }
	
	    [System.ComponentModel.Category("Aom Schema Definition")]
      public override Definition AomSchemaDefinition
      {
	      get { return AMSchema.Definition; }
      }

      /// <summary>
      /// Reads and writes go straight to m_collection, so an index outside 0..Count-1 throws
      /// ArgumentOutOfRangeException from List&lt;T&gt;.
      /// </summary>
      public ArchiveFolder this[int index]
      {
        get { return m_collection[index] as ArchiveFolder; }
        set { m_collection[index] = value; }
      }
      
      public override string ToString() { return this.Xml; }	
	} // netype AM.ArchiveFolderCollection
}
