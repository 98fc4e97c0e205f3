#region Compiler Directives

using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System.Collections.Generic;
using Action = ValroTro.Aom.Events.Action;

#endregion

namespace Bravitor.AM
{
	/// <summary>
	/// A file to be controlled.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.File")]
	public class File : RuleItemWithArguments
	{
		#region Public Members
		#region Manufacture Support
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		#endregion
		#region AOM Object Schema Constants
		public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";
		public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
		public const string ApplicationLimitSchemaName = "ApplicationLimit";
		public const string AccessTimesSchemaName = "AccessTimes";
		public const string MetadataSchemaName = "Metadata";
		#endregion
		#endregion
		#region Internal Optimisation Members
		#endregion
		#region Implementation
		#region Creation And Destruction
		protected File()
		{
		}
		#region Manufacture Methods
		/// <summary>
		/// Creates and resets a File, or the configured subclass. Throws AomApplicationException
		/// when no File results.
		/// </summary>
		public static File ManufactureInstance()
		{
			File theObject = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// See if the subclass assembly is registered and try and manufacture an instance using the subclass specified in the schema
				System.Type theSubClassType = SubClassAssembly.GetType(SubClassName);
				theObject = theSubClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as File;
				
				// If an exception is not throw then most likely the subclass implementation is deficient
				if (theObject == null)
				{
				}
			}
			else
			{
				// Manufacture an instance of the Object
				theObject = new File();
			}

			if (theObject == null)
			{
                throw new AomApplicationException("ERROR: Failed to create an instance of class File");
			}

			theObject.Reset();

			return theObject;
		}
		#endregion
		#endregion
		#region AOM Object Meta-information
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.File";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		#region Object Attributes
		/// <summary>
		/// Whether or not to restore the files access times after execution.
		/// </summary>
		[AomXmlAttribute]
		public bool ApplyAccessTimes
		{
			get
			{
				// See if the attribute has been previously set and return it
				object theValue;
				// An explicitly stored value wins; otherwise the schema default is converted to
				// bool.
				if (m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out theValue) == true)
				{
					return System.Convert.ToBoolean(theValue);
				}
				else
				{
					// We have to get to the default value ourselves
					AomAttribute theAttributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplyAccessTimes", out theAttributeSchema))
					{
						return System.Convert.ToBoolean(theAttributeSchema.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.File.ApplyAccessTimes' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// Cache the old value
				object oldValue;
				bool isDefault = false;
				// With no stored value, the schema default becomes the old value reported in the
				// change event, and isDefault is set.
				if (!(m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out oldValue)))
				{
					// We have to get to the default value ourselves
					AomAttribute theAttributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplyAccessTimes", out theAttributeSchema))
					{
						oldValue = System.Convert.ToBoolean(theAttributeSchema.Default);
						isDefault = true;
					}
				}

				// Create an event argument to use in both the Changing and Changed notifications
				PropertyArgs e = new PropertyArgs(this, ApplyAccessTimesSchemaName, true, value, oldValue, isDefault);
				// Handlers see the change before it is stored and can stop it by throwing.
				OnChanging(this, e);

				// Set the value
				m_attributes[ApplyAccessTimesSchemaName] = value;

				// Notifications run inside one transaction when a manager exists. Without a
				// manager, the stored value is kept even if a handler throws.
				Manager tempTrxnManager = TransactionManager;
				try
				{
					// Start the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.BeginTransaction();
					
					// Notify the property changed
					e.Type = Action.ChangeProperty;
					OnChanged(this, e);
					OnPropertyChanged(ApplyAccessTimesSchemaName);

					// Commit the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.Commit();
				}
				catch (Exception ex)
				{
					// Business-rule violations are undone while other failures are rolled back;
					// the exception is rethrown in both cases.
					if (ex is AomBusinessRuleViolationException)
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Undo();
					}
					else
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Rollback();
					}

					// Rethrow
					throw ex;
				}
			}
		}
		/// <summary>
		/// Whether to ensure that only trusted users can view the contents of the file.
		/// </summary>
		[AomXmlAttribute]
		public bool TrustedOwnershipChecking
		{
			get
			{
				// See if the attribute has been previously set and return it
				object theValue;
				// An unset value reads as the schema default. A missing schema entry throws
				// instead of returning false.
				if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out theValue) == true)
				{
					return System.Convert.ToBoolean(theValue);
				}
				else
				{
					// We have to get to the default value ourselves
					AomAttribute theAttributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.TrustedOwnershipChecking", out theAttributeSchema))
					{
						return System.Convert.ToBoolean(theAttributeSchema.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.File.TrustedOwnershipChecking' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// Cache the old value
				object oldValue;
				bool isDefault = false;
				// The schema default fills in the old value for the change event when nothing has
				// been stored.
				if (!(m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oldValue)))
				{
					// We have to get to the default value ourselves
					AomAttribute theAttributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.TrustedOwnershipChecking", out theAttributeSchema))
					{
						oldValue = System.Convert.ToBoolean(theAttributeSchema.Default);
						isDefault = true;
					}
				}

				// Create an event argument to use in both the Changing and Changed notifications
				PropertyArgs e = new PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldValue, isDefault);
				// The Changing notification fires before the value is written to m_attributes.
				OnChanging(this, e);

				// Set the value
				m_attributes[TrustedOwnershipCheckingSchemaName] = value;

				// Business-rule violations lead to Undo, other exceptions to Rollback, and the
				// exception is rethrown.
				Manager tempTrxnManager = TransactionManager;
				try
				{
					// Start the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.BeginTransaction();
					
					// Notify the property changed
					e.Type = Action.ChangeProperty;
					OnChanged(this, e);
					OnPropertyChanged(TrustedOwnershipCheckingSchemaName);

					// Commit the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Undo();
					}
					else
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Rollback();
					}

					// Rethrow
					throw ex;
				}
			}
		}
		/// <summary>
		/// The length of time in seconds to wait before killing the application.
		/// </summary>
		[AomXmlAttribute]
		public int ApplicationLimit
		{
			// Measured in seconds. The stored value is converted with Convert.ToInt32, so a stored
			// value outside int range throws on read.
			get
			{
				// See if the attribute has been previously set and return it
				object theValue;
				if (m_attributes.TryGetValue(ApplicationLimitSchemaName, out theValue) == true)
				{
					return System.Convert.ToInt32(theValue);
				}
				else
				{
					// We have to get to the default value ourselves
					AomAttribute theAttributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplicationLimit", out theAttributeSchema))
					{
						return System.Convert.ToInt32(theAttributeSchema.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.File.ApplicationLimit' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// Cache the old value
				object oldValue;
				bool isDefault = false;
				// The schema default stands in as the old value when nothing is stored, and
				// isDefault marks it.
				if (!(m_attributes.TryGetValue(ApplicationLimitSchemaName, out oldValue)))
				{
					// We have to get to the default value ourselves
					AomAttribute theAttributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplicationLimit", out theAttributeSchema))
					{
						oldValue = System.Convert.ToInt32(theAttributeSchema.Default);
						isDefault = true;
					}
				}

				// Create an event argument to use in both the Changing and Changed notifications
				PropertyArgs e = new PropertyArgs(this, ApplicationLimitSchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);

				// Set the value
				m_attributes[ApplicationLimitSchemaName] = value;

				// Notification happens inside a transaction when one is available. Failures are
				// undone or rolled back, then rethrown.
				Manager tempTrxnManager = TransactionManager;
				try
				{
					// Start the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.BeginTransaction();
					
					// Notify the property changed
					e.Type = Action.ChangeProperty;
					OnChanged(this, e);
					OnPropertyChanged(ApplicationLimitSchemaName);

					// Commit the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Undo();
					}
					else
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Rollback();
					}

					// Rethrow
					throw ex;
				}
			}
		}
		#endregion
		#region Object References
		/// <summary>
		/// The last time and date (in UTC) that the file was accessed.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public AccessTimes AccessTimes
		{
			// Reading never returns a missing child: on first access a new AccessTimes is created,
			// stored and subscribed to. A plain read therefore changes m_objects.
			get
			{
				object theValue;
				if (m_objects.TryGetValue(AccessTimesSchemaName, out theValue) == true)
				{
					return (AccessTimes)theValue;
				}
				else
				{
                    AccessTimes tempObject = Bravitor.AM.AccessTimes.ManufactureInstance();
					
					if (tempObject != null)
					{
						m_objects[AccessTimesSchemaName] = tempObject;

						// Subscribe to the changed event of the child object
						SubscribeToChildObject(AccessTimesSchemaName, tempObject);
					}

					return tempObject;
				}
			}
			set
			{
                // A child can have only one owner, so an object already owned elsewhere is
                // rejected before any event fires.
                if (value != null && value.IsOwned == true)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				// Cache the old value
				object oldValue;
				bool isDefault = false;
				// isDefault comes from IsObjectNull, which is checked before the new value is
				// stored.
				m_objects.TryGetValue(AccessTimesSchemaName, out oldValue);
				isDefault = IsObjectNull(AccessTimesSchemaName);

				// Create an event argument to use in both the Changing and Changed notifications
				PropertyArgs e = new PropertyArgs(this, AccessTimesSchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);

				// Unsubscribe from existing
				if (oldValue != null)
				{
					// Unsubscribing from the old child stops its change events from reaching this
					// File after it is replaced.
					UnsubscribeFromChildObject(AccessTimesSchemaName);
				}

				// Set the value
				m_objects[AccessTimesSchemaName] = value;

				// We will null the value rather than storing a null
				if (value == null)
				{
					// Assigning null removes the entry, so the next read creates a fresh default
					// object.
					m_objects.Remove(AccessTimesSchemaName);
				}

				// Subscribe to the changed event of the new value
				if (value != null)
				{
			        SubscribeToChildObject(AccessTimesSchemaName, value);
				}

				// Notification runs in a transaction when a manager exists. Business-rule
				// violations are undone, other failures rolled back, and the exception is
				// rethrown.
				Manager tempTrxnManager = TransactionManager;
				try
				{
					// Start the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.BeginTransaction();
					
					// Notify the property changed
					e.Type = Action.ChangeProperty;
					OnChanged(this, e);
					OnPropertyChanged(AccessTimesSchemaName);

					// Commit the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Undo();
					}
					else
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Rollback();
					}

					// Rethrow
					throw ex;
				}
			}
		}
		/// <summary>
		/// If any metadata is to be used in the matching of this file then it is specified here. Note that the location property in the metadata object is not used in this context.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public FileMetadata Metadata
		{
			// Reading creates, stores and subscribes to a new FileMetadata on first access, so
			// this getter never returns a missing child.
			get
			{
				object theValue;
				if (m_objects.TryGetValue(MetadataSchemaName, out theValue) == true)
				{
					return (FileMetadata)theValue;
				}
				else
				{
                    FileMetadata tempObject = FileMetadata.ManufactureInstance();
					
					if (tempObject != null)
					{
						m_objects[MetadataSchemaName] = tempObject;

						// Subscribe to the changed event of the child object
						SubscribeToChildObject(MetadataSchemaName, tempObject);
					}

					return tempObject;
				}
			}
			set
			{
                // Rejects a FileMetadata already owned by another object before raising Changing.
                if (value != null && value.IsOwned == true)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				// Cache the old value
				object oldValue;
				bool isDefault = false;
				m_objects.TryGetValue(MetadataSchemaName, out oldValue);
				isDefault = IsObjectNull(MetadataSchemaName);

				// Create an event argument to use in both the Changing and Changed notifications
				PropertyArgs e = new PropertyArgs(this, MetadataSchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);

				// Unsubscribe from existing
				if (oldValue != null)
				{
					UnsubscribeFromChildObject(MetadataSchemaName);
				}

				// Set the value
				m_objects[MetadataSchemaName] = value;

				// We will null the value rather than storing a null
				if (value == null)
				{
					m_objects.Remove(MetadataSchemaName);
				}

				// Subscribe to the changed event of the new value
				if (value != null)
				{
			        SubscribeToChildObject(MetadataSchemaName, value);
				}

				// Business-rule violations during notification are undone, others rolled back, and
				// the exception is rethrown.
				Manager tempTrxnManager = TransactionManager;
				try
				{
					// Start the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.BeginTransaction();
					
					// Notify the property changed
					e.Type = Action.ChangeProperty;
					OnChanged(this, e);
					OnPropertyChanged(MetadataSchemaName);

					// Commit the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Undo();
					}
					else
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Rollback();
					}

					// Rethrow
					throw ex;
				}
			}
		}
		#endregion
		#region Queries
		public override string ToString()
		{
			return Xml;
		}
		#endregion
		#region AOM Schema Names
		public static string AomStaticSchemaClassName = "AM.File";
		#endregion
		#endregion
	}
}
