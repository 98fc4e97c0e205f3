/*
 * Models one association record with three string attributes, File, Certificate and
 * FileCertificateAssociationUniqueId, all kept in the base class's m_attributes dictionary under
 * their schema-name constants. Each getter returns the stored value or falls back to the
 * attribute's default in the static AMSchema definition. Each setter follows the same order: build
 * PropertyArgs with the old value, call OnChanging, store the new value, then call OnChanged and
 * OnPropertyChanged inside the optional TransactionManager transaction. Instances are meant to
 * come from ManufactureInstance, which can hand creation to a configured subclass and always calls
 * Reset before returning.
 */
#pragma warning disable 1570, 1591, 1573

namespace Seldavo.AM
{
	using System;
	using System.Reflection;
	// ----------------------------------------------------------------------
	//		
	//			AM.EPAFileCertificateAssociation
	//		
	//	Association between certificate and an application.
	//		
	//		
	// ----------------------------------------------------------------------
	[System.Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute( FullyQualifiedName = "AM.EPAFileCertificateAssociation" )]
	public class EPAFileCertificateAssociation
		: ValroTro.Aom.Generic.AomObject
	{
	// ----------------------------------------------------------------------
	//	PUBLIC TYPED STATIC CONSTANTS															
	// ----------------------------------------------------------------------
	public static System.Reflection.Assembly SubClassAssembly = null;
	/// <summary>
	/// SubClassName is used together with SubClassAssembly: ManufactureInstance only switches to
	/// the subclass when the assembly is set and the name is non-null and non-empty.
	/// </summary>
	public static string SubClassName = null;
	public static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociation";
	/// <summary>
	/// These constants are the keys into m_attributes, while the schema lookups below use the full
	/// dotted name, for example "AM.EPAFileCertificateAssociation.File".
	/// </summary>
	public const string FileCertificateAssociationUniqueIdSchemaName = "FileCertificateAssociationUniqueId";
	public const string FileSchemaName = "File";
	public const string CertificateSchemaName = "Certificate";
		
	
	// ----------------------------------------------------------------------
	//	CONSTRUCTORS																
	// ----------------------------------------------------------------------	
	protected EPAFileCertificateAssociation()
		: base()
	{

	}													
	
	/// <summary>
	/// Builds an instance either through the named subclass, by invoking that type's static
	/// parameterless ManufactureInstance through reflection, or through the protected constructor,
	/// then resets it before returning it.
	/// </summary>
	public static EPAFileCertificateAssociation ManufactureInstance()
	{
		EPAFileCertificateAssociation aomObject = null;
		if( null != SubClassAssembly && null != SubClassName && 0 < SubClassName.Length )
		{
			Type t = SubClassAssembly.GetType(SubClassName);
			// The "as" cast yields null when the subclass factory returns an object that is not an
			// EPAFileCertificateAssociation, and the null check below turns that into an
			// AomApplicationException.
			aomObject = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, (object[])null ) as EPAFileCertificateAssociation;
		}
		else
		{
			aomObject = new EPAFileCertificateAssociation();
		}
		if( null == aomObject )
			throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EPAFileCertificateAssociation" );
		// Reset runs on both creation paths, so objects built by the subclass factory are reset as
		// well.
		aomObject.Reset();
		return aomObject;
	}
	
	
	// ----------------------------------------------------------------------
	//	SCHEMA INFO															
	// ----------------------------------------------------------------------	
	[System.ComponentModel.Category( "Aom Schema Definition" )]
	public override string AomSchemaClassName
	{
		// Returns the same text as AomStaticSchemaClassName.
		get { return "AM.EPAFileCertificateAssociation"; }
	}

	[System.ComponentModel.Category( "Aom Schema Definition" )]
	public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
	{
		get { return AMSchema.Definition; 	}
	}
	
	
	// ----------------------------------------------------------------------
	//	MEMBERS (ATTRIBUTES)																
	// ----------------------------------------------------------------------	
	[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
	public string FileCertificateAssociationUniqueId
	{
		get 
		{ 
			object rVal;
			if( m_attributes.TryGetValue( FileCertificateAssociationUniqueIdSchemaName, out rVal ) )
			{
				return (string)rVal;
			}
			
			ValroTro.Aom.Schema.Structures.AomAttribute attributeDefinition;
			// When nothing is stored yet, the schema default is turned into a GUID string, written
			// to m_attributes and returned. Later reads then return that cached value, and this
			// write raises no change events.
			if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out attributeDefinition ) )
			{
				string newValue;
				ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString( attributeDefinition.Default, out newValue );
				m_attributes[FileCertificateAssociationUniqueIdSchemaName] = newValue;
				return newValue;
			}
			// Reached only when the static schema has no definition for this attribute.
			throw new System.ApplicationException( "ERROR: The attribute 'AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
		}
		set 
		{ 
			string guidValue;
			// The incoming value is passed through CreateGUIDStringFromString first, so the
			// converted guidValue, not the raw value, is what the events carry and what is stored.
			ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString( value, out guidValue );
			object oldValue;
			bool isDefaultOldValue = false;
			// The old value for the event args is the stored entry if there is one. Otherwise it
			// is the raw schema default with isDefaultOldValue set to true. If both are missing,
			// oldValue stays null and the flag stays false.
			if( ! m_attributes.TryGetValue( FileCertificateAssociationUniqueIdSchemaName, out oldValue ) )
			{
				ValroTro.Aom.Schema.Structures.AomAttribute attributeDefinition;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out attributeDefinition ) )
				{
					oldValue = attributeDefinition.Default;
					isDefaultOldValue = true;
				}
			}
			ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs( this, FileCertificateAssociationUniqueIdSchemaName, true, guidValue, oldValue, isDefaultOldValue );
			// OnChanging runs before the store and outside the try block, so if it throws, nothing
			// is written and no transaction is started.
			OnChanging( this, args );
			m_attributes[FileCertificateAssociationUniqueIdSchemaName] = guidValue;
			ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
			try
			{
				if( null != transaction )
				{
					transaction.BeginTransaction();
				}
				// The action type is set to ATTRIBUTE before the args reach OnChanged.
				args.Type = ValroTro.Aom.Events.Action.ATTRIBUTE;
				OnChanged( this, args );
				OnPropertyChanged( FileCertificateAssociationUniqueIdSchemaName );
				if( null != transaction )
				{
					transaction.Commit();
				}
			}
			catch( Exception e )
			{
				// A business-rule violation makes the transaction Undo, and any other exception
				// makes it Rollback. In both cases the exception is rethrown to the caller.
				if( e is ValroTro.Aom.AomBusinessRuleViolationException )
				{
					if( null != transaction )
					{
						transaction.Undo();
					}
				}
				else
				{
					if( null != transaction )
					{
						transaction.Rollback();
					}
				}
				throw e;
			}
		}
	}
	
	[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
	public string File
	{
		get 
		{ 
			object rVal;
			if( m_attributes.TryGetValue( FileSchemaName, out rVal ) )
			{
				// Convert.ToString turns a non-string stored object into text, and a stored null
				// reads back as an empty string.
				return Convert.ToString(rVal);
			}
			
			ValroTro.Aom.Schema.Structures.AomAttribute attributeDefinition;
			if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileCertificateAssociation.File", out attributeDefinition ) )
			{
				// Unlike the unique id, the default is not cached in m_attributes, so every read
				// without a stored value converts the schema default again.
				return Convert.ToString(attributeDefinition.Default);
			}
			throw new System.ApplicationException( "ERROR: The attribute 'AM.EPAFileCertificateAssociation.File' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
		}
		set 
		{ 
			object oldValue;
			bool isDefaultOldValue = false;
			if( ! m_attributes.TryGetValue( FileSchemaName, out oldValue ) )
			{
				ValroTro.Aom.Schema.Structures.AomAttribute attributeDefinition;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileCertificateAssociation.File", out attributeDefinition ) )
				{
					oldValue = Convert.ToString(attributeDefinition.Default);
					isDefaultOldValue = true;
				}
			}
			// File is stored exactly as given, with no GUID conversion. The transaction and
			// exception handling below match the unique-id setter.
			ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs( this, FileSchemaName, true, value, oldValue, isDefaultOldValue );
			OnChanging( this, args );
			m_attributes[FileSchemaName] = value;
			ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
			try
			{
				if( null != transaction )
				{
					transaction.BeginTransaction();
				}
				args.Type = ValroTro.Aom.Events.Action.ATTRIBUTE;
				OnChanged( this, args );
				OnPropertyChanged( FileSchemaName );
				if( null != transaction )
				{
					transaction.Commit();
				}
			}
			catch( Exception e )
			{
				if( e is ValroTro.Aom.AomBusinessRuleViolationException )
				{
					if( null != transaction )
					{
						transaction.Undo();
					}
				}
				else
				{
					if( null != transaction )
					{
						transaction.Rollback();
					}
				}
				throw e;
			}
		}
	}
	
	[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
	public string Certificate
	{
		get 
		{ 
			object rVal;
			if( m_attributes.TryGetValue( CertificateSchemaName, out rVal ) )
			{
				// Reads the same way as File: the stored entry converted with Convert.ToString,
				// otherwise the uncached schema default.
				return Convert.ToString(rVal);
			}
			
			ValroTro.Aom.Schema.Structures.AomAttribute attributeDefinition;
			if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileCertificateAssociation.Certificate", out attributeDefinition ) )
			{
				return Convert.ToString(attributeDefinition.Default);
			}
			throw new System.ApplicationException( "ERROR: The attribute 'AM.EPAFileCertificateAssociation.Certificate' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
		}
		set 
		{ 
			object oldValue;
			bool isDefaultOldValue = false;
			if( ! m_attributes.TryGetValue( CertificateSchemaName, out oldValue ) )
			{
				ValroTro.Aom.Schema.Structures.AomAttribute attributeDefinition;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileCertificateAssociation.Certificate", out attributeDefinition ) )
				{
					oldValue = Convert.ToString(attributeDefinition.Default);
					isDefaultOldValue = true;
				}
			}
			// The setter keeps the same order as the other two: OnChanging, store, then OnChanged
			// and OnPropertyChanged inside the transaction.
			ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs( this, CertificateSchemaName, true, value, oldValue, isDefaultOldValue );
			OnChanging( this, args );
			m_attributes[CertificateSchemaName] = value;
			ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
			try
			{
				if( null != transaction )
				{
					transaction.BeginTransaction();
				}
				args.Type = ValroTro.Aom.Events.Action.ATTRIBUTE;
				OnChanged( this, args );
				OnPropertyChanged( CertificateSchemaName );
				if( null != transaction )
				{
					transaction.Commit();
				}
			}
			catch( Exception e )
			{
				if( e is ValroTro.Aom.AomBusinessRuleViolationException )
				{
					if( null != transaction )
					{
						transaction.Undo();
					}
				}
				else
				{
					if( null != transaction )
					{
						transaction.Rollback();
					}
				}
				throw e;
			}
		}
	}
	
	// ----------------------------------------------------------------------	
	//	MEMBERS (IS_A) 
	// ----------------------------------------------------------------------	
	// ----------------------------------------------------------------------	
	//	MEMBERS (HAS_A) 
	// ----------------------------------------------------------------------	
	
	// ----------------------------------------------------------------------
	//	METHODS															
	// ----------------------------------------------------------------------	
	
	// ----------------------------------------------------------------------
	//	TO_STRING METHODS															
	// ----------------------------------------------------------------------
	public override string ToString()
	{
		// The text form is the object's XML serialization from the base class.
		return base.Xml;
	}
	}
}
