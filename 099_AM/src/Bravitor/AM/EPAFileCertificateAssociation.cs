using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using System.Xml;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
	/// <summary>
	/// This class manufactures and encapsulates instances of EPAFileCertificateAssociation.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.EPAFileCertificateAssociation")]
	[Serializable]
	public class EPAFileCertificateAssociation:AomObject
	{
		/// <summary>
		/// When both this and SubClassName are set, ManufactureInstance builds the object through
		/// the named type instead of this class. That type must expose a static parameterless
		/// ManufactureInstance that returns an EPAFileCertificateAssociation.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		/// <summary>
		/// Manufacturer for the class.
		/// </summary>
		/// <returns>A reference to the object that was created.
		/// </returns>
		public static EPAFileCertificateAssociation ManufactureInstance()
		{
			EPAFileCertificateAssociation instance = null;
			// An empty SubClassName counts as unset, so an empty string falls back to plain
			// construction rather than a type lookup.
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// InvokeMember with no target and no arguments calls the static method on the
				// named type. The "as" cast turns a result of any other type into null, which the
				// check below reports.
				instance = subClassType.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null ) as EPAFileCertificateAssociation;
			}
			else
			{
			   instance = new EPAFileCertificateAssociation();
			}

			// Both the reflection path and the plain path end here, so a failed subclass lookup
			// surfaces as one AomApplicationException.
			if( instance == null )
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPAFileCertificateAssociation");
			}
			// Reset runs on every manufactured instance, including subclass ones, so each starts
			// from the state Reset sets.
			instance.Reset();
			return instance;
		}


        /// <summary>
        /// (optional) String identifier for the instance of Aom schema. Its fully qualified form consists of namespace path and the class name. For example; "MachineManager.MDBSchema.ResourceFileSystem"
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.EPAFileCertificateAssociation";
            }
        }

        /// <summary>
        /// (optional) static schema definition property to refer to the schema definition that contains subject class
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
		/// <summary>
		/// Constant of string type representing the attribute name 'FileCertificateAssociationUniqueId'.
		/// </summary>
		public const string FileCertificateAssociationUniqueIdSchemaName = "FileCertificateAssociationUniqueId";
		/// <summary>
		/// String identifier for attribute FileCertificateAssociationUniqueId.  
		/// <para>
		/// The attribute is _____read-write_____.
		/// </para>
		/// <para>
		/// This attribute is optional.
		/// </para>
		/// <para>
		/// Unique ID for the instance.
		/// </para>
		/// <exception cref="ValroTro.Aom.AomBusinessRuleViolationException">
		/// AomBusinessRuleViolationException is thrown by the underlying Aom API for a variety of reasons. If a business or syntax rule defined in the static schema is denied, an AomBusinessRuleViolationException is thrown. If transaction management is used and the current transaction could not be committed or the transaction ID used is not the same as Aom is expecting then it also throws an AomBusinessRuleViolationException.
		/// </exception>
		/// <exception cref="ValroTro.Aom.AomObjectAccessDeniedException">
		/// An AomObjectAccessDeniedException is thrown when an attempt has been made to write to or delete the property, but access control has denied it.
		/// </exception>
		/// <exception cref="ValroTro.Aom.AomEventArgsCancelException">
		/// An AomEventArgsCancelException is thrown when if an event is cancelled from within the data access layer (see the Aom requirements document).
		/// </exception>
		/// </para>
		/// </summary>
[AomXmlAttribute]
		public string FileCertificateAssociationUniqueId
		{
			get
			{
				object tempVal;
				// A stored value wins over the schema default. Only the getter of this attribute
				// writes back to the store; File and Certificate return their defaults without
				// storing them.
				if (m_attributes.TryGetValue( FileCertificateAssociationUniqueIdSchemaName, out tempVal))
				{
					return (string)tempVal;
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out attribute))
					{
						string tempStr;
						// The schema default is normalised through the GUID helper and cached.
						// After the first read the instance keeps a fixed identifier, and later
						// reads return the same string even if the schema default would produce a
						// new one.
						GUID.CreateGUIDStringFromString((string)attribute.Default, out tempStr);
						m_attributes[FileCertificateAssociationUniqueIdSchemaName] = tempStr;
						return tempStr;
					}
					else
					{
						// This is reached only when the schema has no entry under this exact
						// qualified name. The key must match the schema's class and attribute
						// names.
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}

			set
			{
				string str;
				// The incoming value is normalised the same way as the default before it is stored
				// or reported. Listeners see the normalised form, not the raw argument.
				GUID.CreateGUIDStringFromString(value, out str);
bool isDefaultVal = false;
				object oldVal;
				// When nothing is stored yet, the schema default is reported as the old value and
				// the event is flagged as a change from the default. The raw default is used here
				// without GUID normalisation, unlike the getter.
				if (!m_attributes.TryGetValue(FileCertificateAssociationUniqueIdSchemaName, out oldVal))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out attribute))
					{
						oldVal = attribute.Default;
						isDefaultVal = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, FileCertificateAssociationUniqueIdSchemaName, true, str, oldVal, isDefaultVal);
				// OnChanging runs before the store is written, so a handler that throws leaves the
				// stored value unchanged. No transaction has begun yet at that point.
				OnChanging(this, e);
				// The store is written before the transaction begins. Undo or Rollback below is
				// what reverts a value that OnChanged or Commit rejects.
				m_attributes[FileCertificateAssociationUniqueIdSchemaName] = str;
				Manager mgr = TransactionManager;
				try
				{
				    if(mgr != null)
				    {
					mgr.BeginTransaction();
				    }
					// The same event args object is reused, and its type is set to Modified only
					// after OnChanging has seen it.
					e.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, e);
				    OnPropertyChanged(FileCertificateAssociationUniqueIdSchemaName);
					if(mgr != null)
					{
					   mgr.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business rule violation is undone, and any other failure is rolled back.
					// Either way the exception is rethrown, so callers see the failure from the
					// setter.
					if(ex is AomBusinessRuleViolationException)
					{
					   // The business rule has denied the change, so we just undo the current transaction, the Aom method will throw an exception anyway.
					   if(mgr != null)
					   {
						  mgr.Undo();
					   }
					}
					else
					{
					   if(mgr != null)
					   {
						  mgr.Rollback();
					   }
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Constant of string type representing the attribute name 'File'.
		/// </summary>
		public const string FileSchemaName = "File";
		/// <summary>
		/// String identifier for attribute File.  
		/// <para>
		/// The attribute is _____read-write_____.
		/// </para>
		/// <para>
		/// This attribute is optional.
		/// </para>
		/// <para>
		/// File
		/// <exception cref="ValroTro.Aom.AomBusinessRuleViolationException">
		/// AomBusinessRuleViolationException is thrown by the underlying Aom API for a variety of reasons. If a business or syntax rule defined in the static schema is denied, an AomBusinessRuleViolationException is thrown. If transaction management is used and the current transaction could not be committed or the transaction ID used is not the same as Aom is expecting then it also throws an AomBusinessRuleViolationException.
		/// </exception>
		/// <exception cref="ValroTro.Aom.AomObjectAccessDeniedException">
		/// An AomObjectAccessDeniedException is thrown when an attempt has been made to write to or delete the property, but access control has denied it.
		/// </exception>
		/// <exception cref="ValroTro.Aom.AomEventArgsCancelException">
		/// An AomEventArgsCancelException is thrown when if an event is cancelled from within the data access layer (see the Aom requirements document).
		/// </exception>
		/// </para>
		/// </summary>
[AomXmlAttribute]
		public string File
		{
			get
			{
				object tempVal;
				if (m_attributes.TryGetValue( FileSchemaName, out tempVal))
				{
					return Convert.ToString(tempVal);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.File", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.File' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}

			set
			{
bool isDefaultVal = false;
				object oldVal;
				// As with the identifier, an unset value reports the schema default, here
				// converted to a string, as the old value.
				if (!m_attributes.TryGetValue(FileSchemaName, out oldVal))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.File", out attribute))
					{
						oldVal = Convert.ToString(attribute.Default);
						isDefaultVal = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, FileSchemaName, true, value, oldVal, isDefaultVal);
				OnChanging(this, e);
				// The value is stored before the transaction begins, so it is visible to OnChanged
				// handlers and is reverted only by Undo or Rollback.
				m_attributes[FileSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
				    if(mgr != null)
				    {
					mgr.BeginTransaction();
				    }
					e.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, e);
				    OnPropertyChanged(FileSchemaName);
					if(mgr != null)
					{
					   mgr.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business rule violation is undone, and any other failure is rolled back,
					// before the exception is rethrown.
					if(ex is AomBusinessRuleViolationException)
					{
					   // The business rule has denied the change, so we just undo the current transaction, the Aom method will throw an exception anyway.
					   if(mgr != null)
					   {
						  mgr.Undo();
					   }
					}
					else
					{
					   if(mgr != null)
					   {
						  mgr.Rollback();
					   }
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Constant of string type representing the attribute name 'Certificate'.
		/// </summary>
		public const string CertificateSchemaName = "Certificate";
		/// <summary>
		/// String identifier for attribute Certificate.  
		/// <para>
		/// The attribute is _____read-write_____.
		/// </para>
		/// <para>
		/// This attribute is optional.
		/// </para>
		/// <para>
		/// Certificate
		/// <exception cref="ValroTro.Aom.AomBusinessRuleViolationException">
		/// AomBusinessRuleViolationException is thrown by the underlying Aom API for a variety of reasons. If a business or syntax rule defined in the static schema is denied, an AomBusinessRuleViolationException is thrown. If transaction management is used and the current transaction could not be committed or the transaction ID used is not the same as Aom is expecting then it also throws an AomBusinessRuleViolationException.
		/// </exception>
		/// <exception cref="ValroTro.Aom.AomObjectAccessDeniedException">
		/// An AomObjectAccessDeniedException is thrown when an attempt has been made to write to or delete the property, but access control has denied it.
		/// </exception>
		/// <exception cref="ValroTro.Aom.AomEventArgsCancelException">
		/// An AomEventArgsCancelException is thrown when if an event is cancelled from within the data access layer (see the Aom requirements document).
		/// </exception>
		/// </para>
		/// </summary>
[AomXmlAttribute]
		public string Certificate
		{
			get
			{
				object tempVal;
				if (m_attributes.TryGetValue( CertificateSchemaName, out tempVal))
				{
					return Convert.ToString(tempVal);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.Certificate", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.Certificate' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}

			set
			{
bool isDefaultVal = false;
				object oldVal;
				// An unset value reports the schema default string as the old value and flags the
				// change as one away from the default.
				if (!m_attributes.TryGetValue(CertificateSchemaName, out oldVal))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.Certificate", out attribute))
					{
						oldVal = Convert.ToString(attribute.Default);
						isDefaultVal = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, CertificateSchemaName, true, value, oldVal, isDefaultVal);
				OnChanging(this, e);
				// The value is stored before the transaction begins. A failure after this point
				// depends on Undo or Rollback to restore it.
				m_attributes[CertificateSchemaName] = value;
				Manager mgr = TransactionManager;
				try
				{
				    if(mgr != null)
				    {
					mgr.BeginTransaction();
				    }
					e.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, e);
				    OnPropertyChanged(CertificateSchemaName);
					if(mgr != null)
					{
					   mgr.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business rule violation is undone, and any other failure is rolled back,
					// before the exception is rethrown.
					if(ex is AomBusinessRuleViolationException)
					{
					   // The business rule has denied the change, so we just undo the current transaction, the Aom method will throw an exception anyway.
					   if(mgr != null)
					   {
						  mgr.Undo();
					   }
					}
					else
					{
					   if(mgr != null)
					   {
						  mgr.Rollback();
					   }
					}
					throw ex;
				}
			}
		}


		/// <summary>
		/// The protected constructor forces callers through ManufactureInstance, which applies
		/// subclass substitution and Reset.
		/// </summary>
		protected EPAFileCertificateAssociation() {}
		public override string ToString()
		{
			// The string form is the object's XML, so ToString can be costly for large objects.
			return Xml;
		}

		public static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociation";
	}
}
