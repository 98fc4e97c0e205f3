using System;
using System.ComponentModel;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;


namespace AM
{
	/// <summary>
	/// A policy link between one file and one certificate, stored as three string attributes in the
	/// inherited attribute map; any attribute not yet set reads as its default from the static
	/// schema.
	/// </summary>
	[Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EPAFileCertificateAssociation")]
	public class EPAFileCertificateAssociation : AomObject
	{       
		/// <summary>
		/// Create instances of this class through this method.
		/// </summary>
        /// <returns>Instance of this class</returns>
        /// <exception cref="AomApplicationException">Thrown when the class could not be'manufactured'</exception>
		public static EPAFileCertificateAssociation ManufactureInstance()
		{
			EPAFileCertificateAssociation ret = null;

			// The subclass route is taken only when both the assembly and a non-empty type name
			// are set; otherwise this class itself is built.
			if (SubClassAssembly != null && (null != SubClassName && SubClassName.Length > 0))
			{
				// GetType returns null for an unknown name, so a wrong SubClassName fails on the
				// next line rather than falling back to the base class.
				Type manufactureType = SubClassAssembly.GetType(SubClassName);
				// Static methods are invoked with no target, so the subclass must expose a public
				// static parameterless ManufactureInstance that returns this type; any other
				// return type becomes null through the cast and leads to the exception below.
				ret = manufactureType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EPAFileCertificateAssociation;
			}
			else
			{
				ret = new EPAFileCertificateAssociation();
			}

			if (ret == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileCertificateAssociation");
			}

			// Reset runs on both paths so that a subclass instance starts from the same state as a
			// directly built one.
			ret.Reset();
			return ret;
		}

        /// <summary>
        /// Provides access to the name of the schema class that this object is an instance of
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName	
        { 
            get
            {
                return "AM.EPAFileCertificateAssociation";
            }
        }

        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        // The name of the schema class of this object.
        public static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociation";		
		
		/// <summary>
		/// Special Constructor used by derived/sub classes to 'manufacture' instances of
		/// this class.   These sub classes may be in different assemblies so this object
		/// must provide a constructor which invokes the base class constructor.
		/// </summary>
		protected EPAFileCertificateAssociation() : base()
		{
		}		
						
		// The static Assembly object that this class will use to 'manufacture' instances.
		// This will be set when the AomObjectFactory initializes the AM.EPAFileCertificateAssociation class
		public static System.Reflection.Assembly SubClassAssembly = null;

		// The type name of the object in the AM.EPAFileCertificateAssociation.SubClassAssembly assembly that represents this
		// class.  The type name will be fully qualified including namespace
		public static string SubClassName = null;				

		#region ToString()
    	/// <summary>
    	/// Dumps the object out as Xml for debugging purposes.
    	/// </summary>
		public override string ToString()
		{
			return (base.Xml);
		}
        #endregion

		#region Attribute: FileCertificateAssociationUniqueId
        public const string FileCertificateAssociationUniqueIdSchemaName = "FileCertificateAssociationUniqueId";
        [AomXmlAttribute]
        public string FileCertificateAssociationUniqueId
        {
			get
			{
				object _value = null;

				//Check to see if the value has uninitialized/changed from the default.
				if (m_attributes.TryGetValue(FileCertificateAssociationUniqueIdSchemaName, out _value))
				{
					return (string)_value;
				}
				else
				{
					AomAttribute _attribute = null;
					//String type was uninitialized - get the default value from the static schema.							
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId",out _attribute))
                    {
						string guidString;
						// The schema default goes through the same GUID formatting as the setter,
						// so a cached value always has the form the setter would store.
						ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(_attribute.Default as string, out guidString);
	
						//Cache the value in the object.
						m_attributes[FileCertificateAssociationUniqueIdSchemaName] = 
							guidString;

						return guidString;
                    }
					else
					{
						//This should only happen if there is a problem with the code generator
						//or the schema.
						throw new ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId' is not " +
							"defined in the static schema AM.AMSchema.Definition.Static. " +
							"This can only happen if there is a problem with the code generator or you " +
							"have manually modified the code. ");
					}
				}
			}
			set
			{
				// check to see if the string is a correctly formatted guid, if it is then set it if not then throw an AomInvalidArgumentException, because someone tried to create a bad GUID
				string guidString;
				// This runs before any state is touched, so a badly formed value throws before the
				// changing event fires and before anything is stored.
				ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out guidString);

				object _existingValue;
				bool _ifExistingNotInitializeItUsingDefaultValue = false;
				// When no value is stored yet, the schema default stands in as the old value and
				// the flag records this, so listeners can tell a first assignment from a real
				// change.
				if(!m_attributes.TryGetValue(FileCertificateAssociationUniqueIdSchemaName, out _existingValue ) )
				{
					AomAttribute _attribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out _attribute))
					{
						_existingValue = _attribute.Default;
						_ifExistingNotInitializeItUsingDefaultValue = true;
					}
				}

				// create a new Events.PropertyArgs object with all the details
				ValroTro.Aom.Events.PropertyArgs _e = new ValroTro.Aom.Events.PropertyArgs(this, FileCertificateAssociationUniqueIdSchemaName, true,
					guidString,
					_existingValue, _ifExistingNotInitializeItUsingDefaultValue);

				// raise the changing event
				OnChanging(this, _e);

				// store the new value in this classes list of properties
				m_attributes[FileCertificateAssociationUniqueIdSchemaName] = guidString;
		
				// Get the transaction manager so we can protect
				// the call to OnChanged
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				// The new value is already stored when this block starts, so Undo or Rollback here
				// is what removes it if a listener of OnChanged fails.
				try
				{
					// Perform the 'OnChanged' things inside a transaction
					// helps avoid problems when contained objects raise
					// events when they are stored in this AomObject
					if (t != null) t.BeginTransaction();
                    _e.Type = ValroTro.Aom.Events.Action.PROPERTY;

					//Raise the property changed event on its own.
					OnChanged(this, _e);
					OnPropertyChanged(FileCertificateAssociationUniqueIdSchemaName);

					// commit the changes if we are in a transaction
					if (t != null) t.Commit();
				}
				catch(Exception e)
				{
					// if we are in a transaction then we need to either rollback or undo
					// our changes
					if (e is AomBusinessRuleViolationException)
					{
						if (t != null) t.Undo();
					}
					else
					{
						if (t != null) t.Rollback();
					}
					// Rethrowing with "throw e" resets the stack trace to this point.
					throw e;
				}
			}
        } 
		#endregion

		#region Attribute: File
		public const string FileSchemaName = "File";
		[AomXmlAttribute]
		public string File
		{
			get
			{
				object _value;

				//Check to see if the value has uninitialized/changed from the default.
				if (m_attributes.TryGetValue(FileSchemaName, out _value))
				{
					// Convert.ToString turns a stored null into an empty string, so a cleared File
					// reads back as empty, not null.
					return System.Convert.ToString(_value);
				}
				else
				{
					AomAttribute _attribute;
					// The string has never been set so use default passed in the static schema
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.File",out _attribute))
                    {
						return System.Convert.ToString(_attribute.Default);
                    }
					else
					{
						//This should only happen if there is a problem with the code generator
						//or the schema.
						throw new ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.File' is not " +
							"defined in the static schema AM.AMSchema.Definition.Static. " +
							"This can only happen if there is a problem with the code generator or you " +
							"have manually modified the code. ");
					}
				}
			}
			set
			{
				object _oldValue;
				bool _ifExistingNotInitializeItUsingDefaultValue = false;
				if(!m_attributes.TryGetValue(FileSchemaName, out _oldValue) )
				{
					AomAttribute _attribute;
					// The string has never been set so use default passed in 
					// the static schema.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.File",out _attribute))
					{
						// The default is converted to a string here so the old value in the event
						// has the same type as the new one.
						_oldValue = System.Convert.ToString(_attribute.Default);
						_ifExistingNotInitializeItUsingDefaultValue = true;
					}
				}

				// create a new Events.PropertyArgs object with all the details
				ValroTro.Aom.Events.PropertyArgs _e = new ValroTro.Aom.Events.PropertyArgs(this, FileSchemaName, 
					true,
					value, _oldValue, _ifExistingNotInitializeItUsingDefaultValue);

				// raise the changing event
				OnChanging(this, _e);

				// store the new value in this classes list of properties
				m_attributes[FileSchemaName] = value;
			
				// Get the transaction manager so we can protect
				// the call to OnChanged
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					// Perform the 'OnChanged' things inside a transaction
					// helps avoid problems when contained objects raise
					// events when they are stored in this AomObject
					if (t != null) t.BeginTransaction();
                    _e.Type = ValroTro.Aom.Events.Action.PROPERTY;

					//Raise the property changed event on its own.
					OnChanged(this, _e);
					OnPropertyChanged(FileSchemaName);

					// commit the changes if we are in a transaction
					if (t != null) t.Commit();
				}
				catch(Exception e)
				{
					// if we are in a transaction then we need to either rollback or undo
					// our changes
					if (e is AomBusinessRuleViolationException)
					{
						if (t != null) t.Undo();
					}
					else
					{
						if (t != null) t.Rollback();
					}
					throw e;
				}
			}
		}
		#endregion

		#region Attribute: Certificate
		public const string CertificateSchemaName = "Certificate";
		[AomXmlAttribute]
		public string Certificate
		{
			get
			{
				object _value;

				//Check to see if the value has uninitialized/changed from the default.
				if (m_attributes.TryGetValue(CertificateSchemaName, out _value))
				{
					return System.Convert.ToString(_value);
				}
				else
				{
					AomAttribute _attribute;
					// The string has never been set so use default passed in the static schema
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.Certificate",out _attribute))
                    {
						return System.Convert.ToString(_attribute.Default);
                    }
					else
					{
						//This should only happen if there is a problem with the code generator
						//or the schema.
						throw new ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.Certificate' is not " +
							"defined in the static schema AM.AMSchema.Definition.Static. " +
							"This can only happen if there is a problem with the code generator or you " +
							"have manually modified the code. ");
					}
				}
			}
			set
			{
				object _oldValue;
				bool _ifExistingNotInitializeItUsingDefaultValue = false;
				if(!m_attributes.TryGetValue(CertificateSchemaName, out _oldValue) )
				{
					AomAttribute _attribute;
					// The string has never been set so use default passed in 
					// the static schema.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.Certificate",out _attribute))
					{
						// Converted for the same reason as in File: old and new values in the
						// event are both strings.
						_oldValue = System.Convert.ToString(_attribute.Default);
						_ifExistingNotInitializeItUsingDefaultValue = true;
					}
				}

				// create a new Events.PropertyArgs object with all the details
				ValroTro.Aom.Events.PropertyArgs _e = new ValroTro.Aom.Events.PropertyArgs(this, CertificateSchemaName, 
					true,
					value, _oldValue, _ifExistingNotInitializeItUsingDefaultValue);

				// raise the changing event
				OnChanging(this, _e);

				// store the new value in this classes list of properties
				m_attributes[CertificateSchemaName] = value;
			
				// Get the transaction manager so we can protect
				// the call to OnChanged
				ValroTro.Aom.Transactions.Manager t = TransactionManager;
				try
				{
					// Perform the 'OnChanged' things inside a transaction
					// helps avoid problems when contained objects raise
					// events when they are stored in this AomObject
					if (t != null) t.BeginTransaction();
                    _e.Type = ValroTro.Aom.Events.Action.PROPERTY;

					//Raise the property changed event on its own.
					OnChanged(this, _e);
					OnPropertyChanged(CertificateSchemaName);

					// commit the changes if we are in a transaction
					if (t != null) t.Commit();
				}
				catch(Exception e)
				{
					// if we are in a transaction then we need to either rollback or undo
					// our changes
					if (e is AomBusinessRuleViolationException)
					{
						if (t != null) t.Undo();
					}
					else
					{
						if (t != null) t.Rollback();
					}
					throw e;
				}
			}
		}
		#endregion
		
	} // ends class EPAFileCertificateAssociation	
} // ends namespace AM
