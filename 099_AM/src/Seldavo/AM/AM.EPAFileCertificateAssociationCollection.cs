/*
 * A typed list of EPAFileCertificateAssociation objects built on AomArray, with the items held in
 * m_collection. Both factory overloads follow the element class's pattern: an optional reflected
 * subclass, then Reset. The parameterless overload always asks for a non-view array.
 * ManufactureElementInstance sends element creation through
 * EPAFileCertificateAssociation.ManufactureInstance, so elements pick up that class's own subclass
 * redirection and reset.
 */
#pragma warning disable 1570, 1591, 1573

namespace Seldavo.AM
{
	using System;
	using System.Reflection;
	// ----------------------------------------------------------------------
	//		
	//			AM.EPAFileCertificateAssociationCollection
	//		
	//	This class is the default/generic implementation of the
	//		EPAFileCertificateAssociationCollection array.
	//		
	//		
	// ----------------------------------------------------------------------
	[System.Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute( FullyQualifiedName = "AM.EPAFileCertificateAssociationCollection" )]
	public class EPAFileCertificateAssociationCollection
		: ValroTro.Aom.Generic.AomArray<EPAFileCertificateAssociation>
	{
	// ----------------------------------------------------------------------
	//	PUBLIC TYPED STATIC CONSTANTS															
	// ----------------------------------------------------------------------
	public static System.Reflection.Assembly SubClassAssembly = null;
	/// <summary>
	/// Redirection to a subclass happens only when both SubClassAssembly and a non-empty
	/// SubClassName are set.
	/// </summary>
	public static string SubClassName = null;
	public static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociationCollection";
		
	
	// ----------------------------------------------------------------------
	//	CONSTRUCTORS																
	// ----------------------------------------------------------------------	
	protected EPAFileCertificateAssociationCollection( bool isViewArray )
		: base( isViewArray )
	{
		// Every instance gets its own fresh empty list after the base constructor has run with
		// isViewArray.
		m_collection = new System.Collections.Generic.List<EPAFileCertificateAssociation>();
	}													
	
	public static EPAFileCertificateAssociationCollection ManufactureInstance()
	{
		EPAFileCertificateAssociationCollection aomObject = null;
		if( null != SubClassAssembly && null != SubClassName && 0 < SubClassName.Length )
		{
			Type t = SubClassAssembly.GetType(SubClassName);
			// The subclass's static ManufactureInstance is invoked with a single bool argument,
			// here false. The "as" cast returns null for a result of the wrong type, which the
			// check below reports as an exception.
			aomObject = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[] { false}) as EPAFileCertificateAssociationCollection;
		}
		else
		{
			aomObject = new EPAFileCertificateAssociationCollection( false );
		}
		if( null == aomObject )
			throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EPAFileCertificateAssociationCollection" );
		aomObject.Reset();
		return aomObject;
	}
	
	public static EPAFileCertificateAssociationCollection ManufactureInstance( bool isViewArray )
	{
		EPAFileCertificateAssociationCollection aomObject = null;
		if( null != SubClassAssembly && null != SubClassName && 0 < SubClassName.Length )
		{
			Type t = SubClassAssembly.GetType(SubClassName);
			// Passes the caller's isViewArray flag to the subclass factory in the same one-bool
			// form.
			aomObject = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[] { isViewArray}) as EPAFileCertificateAssociationCollection;
		}
		else
		{
			aomObject = new EPAFileCertificateAssociationCollection( isViewArray );
		}
		if( null == aomObject )
			throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EPAFileCertificateAssociationCollection" );
		// Reset runs whichever creation path was taken.
		aomObject.Reset();
		return aomObject;
	}
	
	protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
	{
		// Each element is created through the element class's factory, so that class's
		// SubClassAssembly and SubClassName settings apply and every element is reset.
		return EPAFileCertificateAssociation.ManufactureInstance();
	}
	
	
	// ----------------------------------------------------------------------
	//	SCHEMA INFO															
	// ----------------------------------------------------------------------	
	[System.ComponentModel.Category( "Aom Schema Definition" )]
	public override string AomSchemaClassName
	{
		get { return "AM.EPAFileCertificateAssociationCollection"; }
	}

	[System.ComponentModel.Category( "Aom Schema Definition" )]
	public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
	{
		get { return AMSchema.Definition; 	}
	}
	
	
	// ----------------------------------------------------------------------
	//	MEMBERS (ATTRIBUTES)																
	// ----------------------------------------------------------------------	
	// ----------------------------------------------------------------------	
	//	MEMBERS (IS_A) 
	// ----------------------------------------------------------------------	
	// ----------------------------------------------------------------------	
	//	MEMBERS (HAS_A) 
	// ----------------------------------------------------------------------	
	
	/// <summary>
	/// Array indexer.
	/// </summary>
	public EPAFileCertificateAssociation this[int index]
	{
		// Indexes m_collection directly. An out-of-range index throws from the list, and the
		// setter replaces the item without raising any of the change events the attribute setters
		// use.
		get { return (EPAFileCertificateAssociation)m_collection[ index ]; }
		set { m_collection[ index ] = value; }
	}
	
	// ----------------------------------------------------------------------
	//	INDEXES																
	// ----------------------------------------------------------------------	
	// ----------------------------------------------------------------------
	//	METHODS															
	// ----------------------------------------------------------------------	
	
	// ----------------------------------------------------------------------
	//	TO_STRING METHODS															
	// ----------------------------------------------------------------------
	public override string ToString()
	{
		// Returns the collection's XML serialization from the base class.
		return base.Xml;
	}
	}
}
