using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using System.ComponentModel;
namespace Seldavo.AM
{
	/// <summary>
	/// File filtering for reducing the scope of logging
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.AuditEventFiltering")]
	[Serializable]
	public class AuditEventFiltering : AomObject
	{
		/// <summary>
		/// String constant for the Enabled schema name
		/// </summary>
		public const string EnabledSchemaName = "Enabled";

		/// <summary>
		/// String constant for the Files schema name
		/// </summary>
		public const string FilesSchemaName = "Files";

		/// <summary>
		/// Provides access to the subclass assembly, which can be set
		/// as an alternative to sub classing. If this is set the sub class
		/// will be extracted from this assembly and not from the core assembly
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;

		/// <summary>
		/// Provides access to the sub class name that will be returned when calling
		/// ManufactureInstance instead of this class
		/// </summary>
		public static string SubClassName = null;
		///<summary>
		/// Constructor
		///</summary>
		protected AuditEventFiltering()
		{
			
		}
		/// <summary>
		/// Factory method to get an instance of AuditEventFiltering
		/// </summary>
		public static AuditEventFiltering ManufactureInstance()
		{
			AuditEventFiltering theObject = null;
			
			// Check to see if we have an external assembly that we should
			// search for a sub class of this class instead
			if (SubClassAssembly != null &&
				SubClassName != null && SubClassName.Length>0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				theObject = subClassType.InvokeMember("ManufactureInstance",
					System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AuditEventFiltering;
			}
			else
			{
				theObject = new AuditEventFiltering();
			}
			// If we have not successfully created an instance
			if (theObject == null)
			{
				throw new AomApplicationException(
					"ERROR: Failed to create an instance of class AuditEventFiltering");
			}
			theObject.Reset();
			return theObject;
		}
		
		/// <summary>
		/// AomSchemaClassName property implementation, used to return the name of the Class from the static schema
		/// defeinition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.AuditEventFiltering";
			}
		}
		
		/// <summary>
		/// AomSchemaDefinition property implementation, used to return the static schema definition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		/// <summary>
		/// Enabled Attribute implementation
		/// </summary>
		[AomXmlAttribute]
		public bool Enabled
		{
			get
			{
				// Check to see if the attribute has been set programatically before
				object value;
				if (m_attributes.TryGetValue(EnabledSchemaName, out value))
				{
					// Convert.ToBoolean accepts bool or the strings "True" and "False" in any
					// case; another string throws FormatException.
					return Convert.ToBoolean(value);
				}
				// The attribute has not been set so get its default
				AomAttribute attribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFiltering.Enabled", out attribute))
				{
					return Convert.ToBoolean(attribute.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute 'AM.AuditEventFiltering.Enabled' is not defined " +
						"in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// Get the current value, this will return the default if the item has not been set
				object currentValue;
				bool defaultValueApplied = false;
				// Get the current value
				// Check to see if the value has been set
				if (!m_attributes.TryGetValue(EnabledSchemaName, out currentValue))
				{
					// Get the default value
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFiltering.Enabled", out attribute))
					{
						// The default is converted here, so a schema default that cannot be read
						// as a bool fails the set before Changing is raised.
						currentValue = Convert.ToBoolean(attribute.Default);
						defaultValueApplied = true;
					}
				}
				// Create the event args
				PropertyArgs eventArgs =
					new PropertyArgs(this, EnabledSchemaName, true, value, currentValue, defaultValueApplied);
				// Notify of the change starting
				OnChanging(this, eventArgs);
				// Set the new value
				m_attributes[EnabledSchemaName] = value;
				// Perform the transactional aspect of the set
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null) tm.BeginTransaction();
					// Update the type of the notification
					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					// Notify that the change has completed
					OnChanged(this, eventArgs);
					// Notify the property change event
					OnPropertyChanged(EnabledSchemaName);
					if (tm != null) tm.Commit();
				}
				catch (Exception ex)
				{
					// Special handling for business rule violation
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null) tm.Undo();
					}
					else
					{
						if (tm != null) tm.Rollback();
					}
					// Rethrow the exception
					throw ex;
				}
			}
		}
		/// <summary>
		/// Files Map implementation, enumerable based on attribute name
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public AuditEventFilterDictionary Files
		{
			get
			{
				// Check to see if the object is in the map
				object obj;
				// Reading Files never returns null while the factory succeeds: the first read
				// creates an empty dictionary, stores it and takes ownership of it.
				if (m_objects.TryGetValue(FilesSchemaName, out obj))
				{
					return ((AuditEventFilterDictionary)obj);
				}
				else
				{
					// Grab a new instance
					AuditEventFilterDictionary theObject = AuditEventFilterDictionary.ManufactureInstance();
					// Null check
					if (theObject != null)
					{
						// Setup the object store and the parent
						m_objects[FilesSchemaName] = theObject;
						// Subscribing makes this object the owner, so the same dictionary cannot
						// then be assigned to another parent.
						SubscribeToChildObject(FilesSchemaName, theObject);
					}
					return theObject;
				}
			}
			set
			{				
				// Exception check
				if (value != null && value.IsOwned == true)
				{
					// A dictionary can only have one owner; to move one, clear it from its old
					// parent first.
					throw new AomObjectAlreadyOwnedException();
				}
				// Grab the old value and clean up parent if its not null
				object oldValue; m_objects.TryGetValue(FilesSchemaName, out oldValue);
				// Get the default state
				bool defaultValueApplied = IsObjectNull(FilesSchemaName);
				// Create the event args for the changing event
				PropertyArgs eventArgs =
					new PropertyArgs(this, FilesSchemaName, true, value, oldValue, defaultValueApplied);
				// Notify of the change starting
				OnChanging(this, eventArgs);
				// If the old value is not null then unsubscribe it
				if (oldValue != null)
				{
					// The old dictionary is released before the new one is stored, so it can be
					// attached elsewhere afterwards.
					UnsubscribeFromChildObject(FilesSchemaName);
				}
				// Set the value
				m_objects[FilesSchemaName] = value;
				// Clean up parent if its null
				if (value == null) m_objects.Remove(FilesSchemaName);
				// Subscribe to the new value if its not null
				if (value != null)
				{
					SubscribeToChildObject(FilesSchemaName, value);
				}
				// Perform the transactional aspect of the set
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				// The change of ownership and the stored value happen before the transaction
				// begins; only the Changed notifications and the commit fall inside it.
				try
				{
					if (tm != null) tm.BeginTransaction();
					// Update the type of the notification
					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					// Notify that the set has completed
					OnChanged(this, eventArgs);
					// Notify the property change event
					OnPropertyChanged(FilesSchemaName);
					if (tm != null) tm.Commit();
				}
				catch (Exception ex)
				{
					// Special handling for business rule violation
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null) tm.Undo();
					}
					else
					{
						if (tm != null) tm.Rollback();
					}
					// Rethrow the exception
					throw ex;
				}
			}
		}
		/// <summary>
		/// Returns the xml representation of the object when ToString() is requested.
		/// </summary>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		public override string ToString()
		{
			return Xml;
		}
		public static string AomStaticSchemaClassName = "AM.AuditEventFiltering";
	
	}
}
