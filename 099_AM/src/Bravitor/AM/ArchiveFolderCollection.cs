/*
 * Provides a typed AomArray of ArchiveFolder elements backed by a List<ArchiveFolder>. Two
 * factories exist: the parameterless one treats the collection as not a view array, while the
 * other forwards the caller's isViewArray flag. Either factory may hand creation to a configured
 * subclass through reflection, then Resets the result. Elements the framework creates for the
 * collection come from ArchiveFolder.ManufactureInstance, so they follow that class's own subclass
 * settings.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.ArchiveFolderCollection")]
	public class ArchiveFolderCollection : AomArray<ArchiveFolder>
	{
	//---------------------------------------------------------------------
	// AomStaticSchemaClassName -  
	//---------------------------------------------------------------------
	public static string AomStaticSchemaClassName = "AM.ArchiveFolderCollection";
	//---------------------------------------------------------------------
	// Subclass extension support
	//---------------------------------------------------------------------	
	public static Assembly SubClassAssembly;
	public static string SubClassName;
	
	//---------------------------------------------------------------------
	// Custom manufacturing support
	//---------------------------------------------------------------------
	public static ArchiveFolderCollection ManufactureInstance()
	{
		ArchiveFolderCollection instance = null;
		// Subclass creation needs both SubClassAssembly and a non-empty SubClassName.
		if(SubClassAssembly != null &&
			SubClassName != null && SubClassName.Length > 0)
		{
			Type type = SubClassAssembly.GetType(SubClassName);
			// The subclass is asked for its ManufactureInstance overload taking one bool, passed
			// false. A result that is not an ArchiveFolderCollection becomes null through the "as"
			// cast.
			instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as ArchiveFolderCollection;
			if(instance == null)
			{
			}
		}
		else
		{
			instance = new ArchiveFolderCollection(false);
			if(instance != null)
			{
				string indexProperty = "";
if(indexProperty.Length > 0)
{ 
	AomCommonBase commonBase = null;
	AMSchema.Definition.IsIndexInInheritanceHierarchy("Bravitor.AM.ArchiveFolder", "", out commonBase);

	PropertyInfo pinfo = typeof(ArchiveFolder).GetProperty("");
	instance.Indexes[""] = new AomIndex("", pinfo.PropertyType, instance, commonBase);
	instance.m_indexProperty = indexProperty;
} 

			}
		}
		
		// A null instance from either path ends in this exception, so callers never receive null.
		if(instance == null)
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolderCollection");
		}

		// Reset runs on every returned instance.
		instance.Reset();
		return instance;
	}
	
	//---------------------------------------------------------------------
	// Custom manufacturing support
	//---------------------------------------------------------------------
	public static ArchiveFolderCollection ManufactureInstance(bool isViewArray)
	{
		ArchiveFolderCollection instance = null;
		if(SubClassAssembly != null &&
			SubClassName != null && SubClassName.Length > 0)
		{
			Type type = SubClassAssembly.GetType(SubClassName);
			// This overload forwards the caller's isViewArray flag unchanged to the subclass
			// factory or to the constructor.
			instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { isViewArray }) as ArchiveFolderCollection;
			if(instance == null)
			{
			}
		}
		else
		{
			instance = new ArchiveFolderCollection(isViewArray);
		}
		
		if(instance == null)
		{
			throw new AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolderCollection");
		}

		instance.Reset();
		return instance;
	}
	
	/// <summary>
	/// Returns an instance of ArchiveFolder.
	///  Used by Framework to create instances of elements in the collection.
	///</summary>
	protected override AomObjectBase ManufactureElementInstance()
	{
		// Element creation goes through ArchiveFolder's factory, so each element gets that
		// factory's subclass substitution and Reset.
		return ArchiveFolder.ManufactureInstance();
	}

	// ---------------------------------------------------------
	// Protected constructors
	// ---------------------------------------------------------
	
	/// <summary>
	/// Constructor of the published class
	///</summary>
	protected ArchiveFolderCollection(bool isViewArray) : base(isViewArray)
	{
		// The backing store is set after the base constructor runs, and every collection starts
		// empty.
		m_collection = new List<ArchiveFolder>();
	}
	
	// ---------------------------------------------------------
	// Operations
	// ---------------------------------------------------------
	[Category("Aom Schema Definition")]
	public override string AomSchemaClassName
	{
		get
		{
			return "AM.ArchiveFolderCollection";
		}
	}

	// ---------------------------------------------------------
	// Operations
	// ---------------------------------------------------------

	[Category("Aom Schema Definition")]
	public override Definition AomSchemaDefinition
	{
		get
		{
			return AMSchema.Definition;
		}
	}
	#region Indexer operation
	/// <summary>
	/// Get/Set ArchiveFolder object by index
	/// </summary>
	public ArchiveFolder this[int index]
	{
		get
		{
			// The index must lie in the range 0 to Count-1, or the List throws
			// ArgumentOutOfRangeException.
			return m_collection[index] as ArchiveFolder;
		}
		set
		{
			// Assignment replaces an existing slot and cannot append. For example, with Count 3,
			// setting index 3 throws.
			m_collection[index] = value;
		}
	}
	#endregion
	/// <summary>
	/// Returns the xml representation of the AomObject.
	///</summary>
	/// <returns>string</returns>
	public override string ToString()
	{
		return this.Xml;
	}

	}
}
