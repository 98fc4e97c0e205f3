using System;
using System.ComponentModel;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using System.Reflection;

namespace AM
{
	/// <summary>
	/// Rule item holding seven child collections. Each child is created on first read and replaced
	/// only through its setter's transaction.
	/// </summary>
	[AomXmlClassAttribute(FullyQualifiedName="AM.ApplicationGroup")]
	[Serializable]
	public class ApplicationGroup : RuleItem 
	{
		public static Assembly		SubClassAssembly;
		public static string		SubClassName = null;

		protected ApplicationGroup(){}

		public const string FilesSchemaName = "Files";
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public FileCollection Files 
		{
			// get value or invoke object access control if owner property is set to no access
			get
			{
				// Get current object if it exists
				object value;
				// The getter creates and subscribes a missing child on first read. It raises no
				// change event and does not go through the transaction manager.
				if (m_objects.TryGetValue(FilesSchemaName, out value))
					return (FileCollection )value;

				// Create object if it does not exist
				FileCollection newValue = FileCollection.ManufactureInstance();
				// The object pool and the subscription are set up only when the factory returned
				// an object.
				if (newValue != null)
				{
					// Add created object to object pool
					m_objects[FilesSchemaName] = newValue;

					// Subscribe the child object
					SubscribeToChildObject(FilesSchemaName, newValue);
				}
                

				return newValue;

			}
			// set value or invoke object access control if owner property is set to no access
			set
			{
				// Child management
				// Exception if the object does not exist or has no parent
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Get current object if it exists
				object oldValue;
				// The null flag comes from IsObjectNull, not only from whether the pool holds the
				// key.
				bool oldValueIsNull = false;
				m_objects.TryGetValue(FilesSchemaName, out oldValue);
				oldValueIsNull = IsObjectNull(FilesSchemaName);
                
				// create property change event args
				PropertyArgs e =	new PropertyArgs(this, FilesSchemaName, true, value, (object)oldValue, oldValueIsNull);

				// Notify listeners of pending change
				OnChanging(this, e);

				// Unsubscribe from events on the existing value
				if (oldValue != null)
					UnsubscribeFromChildObject(FilesSchemaName);

				// replace or add existing object
				m_objects[FilesSchemaName] = value;
				
				// Remove if value is set to null
				if (value == null)
					m_objects.Remove(FilesSchemaName);

				// Subscribe to events on the new value
				// Will automatically register sub-object in collections
				if (value != null)
					SubscribeToChildObject(FilesSchemaName, value);

				// Invoke notification of completed change 
				Manager mgr = TransactionManager;
                
				// OnChanged and OnPropertyChanged run inside a transaction when a manager exists.
				// If one fails, the commit is skipped.
				try
				{
					if (mgr != null)
						// Create a new or add this to the root level transaction
						mgr.BeginTransaction();

					// Invoke object data has changed event
					e.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, e);
                
					OnPropertyChanged(FilesSchemaName);
					if (mgr != null)
						// Try to commit the root transaction
						mgr.Commit();
				}
				catch (Exception ex)
				{
					// A business-rule violation is only undone, not rolled back, because a
					// rollback would reapply changes that re-trigger the rule.
					if (ex is AomBusinessRuleViolationException)
					{
						// for AomBusinessRuleViolationException only, we don't want to redo the changes
						// that made us invalid, so we just want to Undo the BR changes, so we do not
						// enter an infinite loop

						if (mgr != null)
							// remove the items from the transaction manager but do not roll backj
							mgr.Undo();
					}
					else  // for other exceptions, roll the changes back
					{
						// Any other failure rolls the transaction back. The exception is rethrown
						// in both cases, so the caller always sees it.
						if (mgr != null)
							// remove the items from the transaction manager and rollback
							mgr.Rollback();
					}

					throw ex;
				}
			}
		}

		public const string FoldersSchemaName = "Folders";
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public FolderCollection Folders 
		{
			// get value or invoke object access control if owner property is set to no access
			get
			{
				// Get current object if it exists
				object value;
				// This works the same way as Files: the getter lazily creates and subscribes the
				// folder collection without raising events.
				if (m_objects.TryGetValue(FoldersSchemaName, out value))
					return (FolderCollection )value;

				// Create object if it does not exist
				FolderCollection newValue = FolderCollection.ManufactureInstance();
				if (newValue != null)
				{
					// Add created object to object pool
					m_objects[FoldersSchemaName] = newValue;

					// Subscribe the child object
					SubscribeToChildObject(FoldersSchemaName, newValue);
				}
                

				return newValue;

			}
			// set value or invoke object access control if owner property is set to no access
			set
			{
				// Child management
				// Exception if the object does not exist or has no parent
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Get current object if it exists
				object oldValue;
				bool oldValueIsNull = false;
				m_objects.TryGetValue(FoldersSchemaName, out oldValue);
				oldValueIsNull = IsObjectNull(FoldersSchemaName);
                
				// create property change event args
				PropertyArgs e =	new PropertyArgs(this, FoldersSchemaName, true, value, (object)oldValue, oldValueIsNull);

				// Notify listeners of pending change
				OnChanging(this, e);

				// Unsubscribe from events on the existing value
				if (oldValue != null)
					UnsubscribeFromChildObject(FoldersSchemaName);

				// replace or add existing object
				m_objects[FoldersSchemaName] = value;
				
				// Remove if value is set to null
				if (value == null)
					m_objects.Remove(FoldersSchemaName);

				// Subscribe to events on the new value
				// Will automatically register sub-object in collections
				if (value != null)
					SubscribeToChildObject(FoldersSchemaName, value);

				// Invoke notification of completed change 
				Manager mgr = TransactionManager;
                
				try
				{
					if (mgr != null)
						// Create a new or add this to the root level transaction
						mgr.BeginTransaction();

					// Invoke object data has changed event
					e.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, e);
                
					OnPropertyChanged(FoldersSchemaName);
					if (mgr != null)
						// Try to commit the root transaction
						mgr.Commit();
				}
				catch (Exception ex)
				{
					// Here too, a business-rule violation is undone rather than rolled back, to
					// avoid re-triggering the rule.
					if (ex is AomBusinessRuleViolationException)
					{
						// for AomBusinessRuleViolationException only, we don't want to redo the changes
						// that made us invalid, so we just want to Undo the BR changes, so we do not
						// enter an infinite loop

						if (mgr != null)
							// remove the items from the transaction manager but do not roll backj
							mgr.Undo();
					}
					else  // for other exceptions, roll the changes back
					{
						if (mgr != null)
							// remove the items from the transaction manager and rollback
							mgr.Rollback();
					}

					throw ex;
				}
			}
		}

		public const string SignatureFilesSchemaName = "SignatureFiles";
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public SignatureFileCollection SignatureFiles 
		{
			// get value or invoke object access control if owner property is set to no access
			get
			{
				// Get current object if it exists
				object value;
				// On first read the signature file collection is created and subscribed. No change
				// event is raised.
				if (m_objects.TryGetValue(SignatureFilesSchemaName, out value))
					return (SignatureFileCollection )value;

				// Create object if it does not exist
				SignatureFileCollection newValue = SignatureFileCollection.ManufactureInstance();
				if (newValue != null)
				{
					// Add created object to object pool
					m_objects[SignatureFilesSchemaName] = newValue;

					// Subscribe the child object
					SubscribeToChildObject(SignatureFilesSchemaName, newValue);
				}
                

				return newValue;

			}
			// set value or invoke object access control if owner property is set to no access
			set
			{
				// Child management
				// Exception if the object does not exist or has no parent
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Get current object if it exists
				object oldValue;
				bool oldValueIsNull = false;
				m_objects.TryGetValue(SignatureFilesSchemaName, out oldValue);
				// This flag is captured before the change so the event args can report the prior
				// null state.
				oldValueIsNull = IsObjectNull(SignatureFilesSchemaName);
                
				// create property change event args
				PropertyArgs e =	new PropertyArgs(this, SignatureFilesSchemaName, true, value, (object)oldValue, oldValueIsNull);

				// Notify listeners of pending change
				OnChanging(this, e);

				// Unsubscribe from events on the existing value
				if (oldValue != null)
					UnsubscribeFromChildObject(SignatureFilesSchemaName);

				// replace or add existing object
				m_objects[SignatureFilesSchemaName] = value;
				
				// Remove if value is set to null
				if (value == null)
					m_objects.Remove(SignatureFilesSchemaName);

				// Subscribe to events on the new value
				// Will automatically register sub-object in collections
				if (value != null)
					SubscribeToChildObject(SignatureFilesSchemaName, value);

				// Invoke notification of completed change 
				Manager mgr = TransactionManager;
                
				try
				{
					// Begin and commit pair up around the notifications. A throw in between goes
					// to Undo or Rollback below.
					if (mgr != null)
						// Create a new or add this to the root level transaction
						mgr.BeginTransaction();

					// Invoke object data has changed event
					e.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, e);
                
					OnPropertyChanged(SignatureFilesSchemaName);
					if (mgr != null)
						// Try to commit the root transaction
						mgr.Commit();
				}
				catch (Exception ex)
				{
					// A business-rule failure is undone only. Any other failure is rolled back.
					// The exception is rethrown either way.
					if (ex is AomBusinessRuleViolationException)
					{
						// for AomBusinessRuleViolationException only, we don't want to redo the changes
						// that made us invalid, so we just want to Undo the BR changes, so we do not
						// enter an infinite loop

						if (mgr != null)
							// remove the items from the transaction manager but do not roll backj
							mgr.Undo();
					}
					else  // for other exceptions, roll the changes back
					{
						if (mgr != null)
							// remove the items from the transaction manager and rollback
							mgr.Rollback();
					}

					throw ex;
				}
			}
		}

		public const string NetworkConnectionsSchemaName = "NetworkConnections";
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public NetworkConnectionCollection NetworkConnections 
		{
			// get value or invoke object access control if owner property is set to no access
			get
			{
				// Get current object if it exists
				object value;
				// Network connections are created lazily on first read, with no change
				// notification.
				if (m_objects.TryGetValue(NetworkConnectionsSchemaName, out value))
					return (NetworkConnectionCollection )value;

				// Create object if it does not exist
				NetworkConnectionCollection newValue = NetworkConnectionCollection.ManufactureInstance();
				if (newValue != null)
				{
					// Add created object to object pool
					m_objects[NetworkConnectionsSchemaName] = newValue;

					// Subscribe the child object
					SubscribeToChildObject(NetworkConnectionsSchemaName, newValue);
				}
                

				return newValue;

			}
			// set value or invoke object access control if owner property is set to no access
			set
			{
				// Child management
				// Exception if the object does not exist or has no parent
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Get current object if it exists
				object oldValue;
				bool oldValueIsNull = false;
				m_objects.TryGetValue(NetworkConnectionsSchemaName, out oldValue);
				oldValueIsNull = IsObjectNull(NetworkConnectionsSchemaName);
                
				// create property change event args
				PropertyArgs e =	new PropertyArgs(this, NetworkConnectionsSchemaName, true, value, (object)oldValue, oldValueIsNull);

				// Notify listeners of pending change
				OnChanging(this, e);

				// Unsubscribe from events on the existing value
				if (oldValue != null)
					UnsubscribeFromChildObject(NetworkConnectionsSchemaName);

				// replace or add existing object
				m_objects[NetworkConnectionsSchemaName] = value;
				
				// Remove if value is set to null
				if (value == null)
					m_objects.Remove(NetworkConnectionsSchemaName);

				// Subscribe to events on the new value
				// Will automatically register sub-object in collections
				if (value != null)
					SubscribeToChildObject(NetworkConnectionsSchemaName, value);

				// Invoke notification of completed change 
				Manager mgr = TransactionManager;
                
				try
				{
					if (mgr != null)
						// Create a new or add this to the root level transaction
						mgr.BeginTransaction();

					// Invoke object data has changed event
					e.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, e);
                
					OnPropertyChanged(NetworkConnectionsSchemaName);
					if (mgr != null)
						// Try to commit the root transaction
						mgr.Commit();
				}
				catch (Exception ex)
				{
					// Same recovery as the other child setters: Undo for business-rule violations,
					// Rollback for anything else.
					if (ex is AomBusinessRuleViolationException)
					{
						// for AomBusinessRuleViolationException only, we don't want to redo the changes
						// that made us invalid, so we just want to Undo the BR changes, so we do not
						// enter an infinite loop

						if (mgr != null)
							// remove the items from the transaction manager but do not roll backj
							mgr.Undo();
					}
					else  // for other exceptions, roll the changes back
					{
						if (mgr != null)
							// remove the items from the transaction manager and rollback
							mgr.Rollback();
					}

					throw ex;
				}
			}
		}

		public const string DrivesSchemaName = "Drives";
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public DriveCollection Drives 
		{
			// get value or invoke object access control if owner property is set to no access
			get
			{
				// Get current object if it exists
				object value;
				// Drives are created lazily on first read and added to the pool before being
				// returned.
				if (m_objects.TryGetValue(DrivesSchemaName, out value))
					return (DriveCollection )value;

				// Create object if it does not exist
				DriveCollection newValue = DriveCollection.ManufactureInstance();
				if (newValue != null)
				{
					// Add created object to object pool
					m_objects[DrivesSchemaName] = newValue;

					// Subscribe the child object
					SubscribeToChildObject(DrivesSchemaName, newValue);
				}
                

				return newValue;

			}
			// set value or invoke object access control if owner property is set to no access
			set
			{
				// Child management
				// Exception if the object does not exist or has no parent
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Get current object if it exists
				object oldValue;
				bool oldValueIsNull = false;
				m_objects.TryGetValue(DrivesSchemaName, out oldValue);
				oldValueIsNull = IsObjectNull(DrivesSchemaName);
                
				// create property change event args
				PropertyArgs e =	new PropertyArgs(this, DrivesSchemaName, true, value, (object)oldValue, oldValueIsNull);

				// Notify listeners of pending change
				OnChanging(this, e);

				// Unsubscribe from events on the existing value
				if (oldValue != null)
					UnsubscribeFromChildObject(DrivesSchemaName);

				// replace or add existing object
				m_objects[DrivesSchemaName] = value;
				
				// Remove if value is set to null
				if (value == null)
					m_objects.Remove(DrivesSchemaName);

				// Subscribe to events on the new value
				// Will automatically register sub-object in collections
				if (value != null)
					SubscribeToChildObject(DrivesSchemaName, value);

				// Invoke notification of completed change 
				Manager mgr = TransactionManager;
                
				try
				{
					if (mgr != null)
						// Create a new or add this to the root level transaction
						mgr.BeginTransaction();

					// Invoke object data has changed event
					e.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, e);
                
					OnPropertyChanged(DrivesSchemaName);
					if (mgr != null)
						// Try to commit the root transaction
						mgr.Commit();
				}
				catch (Exception ex)
				{
					// Business-rule violations are undone only, and other exceptions are rolled
					// back, before rethrowing.
					if (ex is AomBusinessRuleViolationException)
					{
						// for AomBusinessRuleViolationException only, we don't want to redo the changes
						// that made us invalid, so we just want to Undo the BR changes, so we do not
						// enter an infinite loop

						if (mgr != null)
							// remove the items from the transaction manager but do not roll backj
							mgr.Undo();
					}
					else  // for other exceptions, roll the changes back
					{
						if (mgr != null)
							// remove the items from the transaction manager and rollback
							mgr.Rollback();
					}

					throw ex;
				}
			}
		}

		public const string WindowsStoreAppsSchemaName = "WindowsStoreApps";
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public WindowsStoreAppDictionary WindowsStoreApps 
		{
			// get value or invoke object access control if owner property is set to no access
			get
			{
				// Get current object if it exists
				object value;
				// This child is a keyed dictionary rather than a collection, but it is created
				// lazily the same way.
				if (m_objects.TryGetValue(WindowsStoreAppsSchemaName, out value))
					return (WindowsStoreAppDictionary )value;

				// Create object if it does not exist
				WindowsStoreAppDictionary newValue = WindowsStoreAppDictionary.ManufactureInstance();
				if (newValue != null)
				{
					// Add created object to object pool
					m_objects[WindowsStoreAppsSchemaName] = newValue;

					// Subscribe the child object
					SubscribeToChildObject(WindowsStoreAppsSchemaName, newValue);
				}
                

				return newValue;

			}
			// set value or invoke object access control if owner property is set to no access
			set
			{
				// Child management
				// Exception if the object does not exist or has no parent
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Get current object if it exists
				object oldValue;
				bool oldValueIsNull = false;
				m_objects.TryGetValue(WindowsStoreAppsSchemaName, out oldValue);
				oldValueIsNull = IsObjectNull(WindowsStoreAppsSchemaName);
                
				// create property change event args
				PropertyArgs e =	new PropertyArgs(this, WindowsStoreAppsSchemaName, true, value, (object)oldValue, oldValueIsNull);

				// Notify listeners of pending change
				OnChanging(this, e);

				// Unsubscribe from events on the existing value
				if (oldValue != null)
					UnsubscribeFromChildObject(WindowsStoreAppsSchemaName);

				// replace or add existing object
				m_objects[WindowsStoreAppsSchemaName] = value;
				
				// Remove if value is set to null
				if (value == null)
					m_objects.Remove(WindowsStoreAppsSchemaName);

				// Subscribe to events on the new value
				// Will automatically register sub-object in collections
				if (value != null)
					SubscribeToChildObject(WindowsStoreAppsSchemaName, value);

				// Invoke notification of completed change 
				Manager mgr = TransactionManager;
                
				try
				{
					if (mgr != null)
						// Create a new or add this to the root level transaction
						mgr.BeginTransaction();

					// Invoke object data has changed event
					e.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, e);
                
					OnPropertyChanged(WindowsStoreAppsSchemaName);
					if (mgr != null)
						// Try to commit the root transaction
						mgr.Commit();
				}
				catch (Exception ex)
				{
					// Recovery matches the other setters: Undo on a business-rule violation,
					// Rollback otherwise.
					if (ex is AomBusinessRuleViolationException)
					{
						// for AomBusinessRuleViolationException only, we don't want to redo the changes
						// that made us invalid, so we just want to Undo the BR changes, so we do not
						// enter an infinite loop

						if (mgr != null)
							// remove the items from the transaction manager but do not roll backj
							mgr.Undo();
					}
					else  // for other exceptions, roll the changes back
					{
						if (mgr != null)
							// remove the items from the transaction manager and rollback
							mgr.Rollback();
					}

					throw ex;
				}
			}
		}

		public const string WindowsStorePublishersSchemaName = "WindowsStorePublishers";
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public WindowsStorePublisherDictionary WindowsStorePublishers 
		{
			// get value or invoke object access control if owner property is set to no access
			get
			{
				// Get current object if it exists
				object value;
				// The publishers dictionary is created on first read and subscribed so its changes
				// bubble up.
				if (m_objects.TryGetValue(WindowsStorePublishersSchemaName, out value))
					return (WindowsStorePublisherDictionary )value;

				// Create object if it does not exist
				WindowsStorePublisherDictionary newValue = WindowsStorePublisherDictionary.ManufactureInstance();
				if (newValue != null)
				{
					// Add created object to object pool
					m_objects[WindowsStorePublishersSchemaName] = newValue;

					// Subscribe the child object
					SubscribeToChildObject(WindowsStorePublishersSchemaName, newValue);
				}
                

				return newValue;

			}
			// set value or invoke object access control if owner property is set to no access
			set
			{
				// Child management
				// Exception if the object does not exist or has no parent
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Get current object if it exists
				object oldValue;
				bool oldValueIsNull = false;
				m_objects.TryGetValue(WindowsStorePublishersSchemaName, out oldValue);
				oldValueIsNull = IsObjectNull(WindowsStorePublishersSchemaName);
                
				// create property change event args
				PropertyArgs e =	new PropertyArgs(this, WindowsStorePublishersSchemaName, true, value, (object)oldValue, oldValueIsNull);

				// Notify listeners of pending change
				OnChanging(this, e);

				// Unsubscribe from events on the existing value
				if (oldValue != null)
					UnsubscribeFromChildObject(WindowsStorePublishersSchemaName);

				// replace or add existing object
				m_objects[WindowsStorePublishersSchemaName] = value;
				
				// Remove if value is set to null
				if (value == null)
					m_objects.Remove(WindowsStorePublishersSchemaName);

				// Subscribe to events on the new value
				// Will automatically register sub-object in collections
				if (value != null)
					SubscribeToChildObject(WindowsStorePublishersSchemaName, value);

				// Invoke notification of completed change 
				Manager mgr = TransactionManager;
                
				try
				{
					if (mgr != null)
						// Create a new or add this to the root level transaction
						mgr.BeginTransaction();

					// Invoke object data has changed event
					e.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, e);
                
					OnPropertyChanged(WindowsStorePublishersSchemaName);
					if (mgr != null)
						// Try to commit the root transaction
						mgr.Commit();
				}
				catch (Exception ex)
				{
					// On a business-rule violation the transaction is undone without rollback.
					// Other errors roll back. Both rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						// for AomBusinessRuleViolationException only, we don't want to redo the changes
						// that made us invalid, so we just want to Undo the BR changes, so we do not
						// enter an infinite loop

						if (mgr != null)
							// remove the items from the transaction manager but do not roll backj
							mgr.Undo();
					}
					else  // for other exceptions, roll the changes back
					{
						if (mgr != null)
							// remove the items from the transaction manager and rollback
							mgr.Rollback();
					}

					throw ex;
				}
			}
		}

		static public ApplicationGroup ManufactureInstance()
		{
			ApplicationGroup o = null;
			// A configured subclass type is built through its parameterless static
			// ManufactureInstance. A non-ApplicationGroup result becomes null and throws below.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				o = subClassType.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					null) as ApplicationGroup;
			}
			else
			{
				o = new ApplicationGroup();
			}
			if (null == o)
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroup");

			// Reset runs on every new instance, including subclass-built ones, before it is
			// returned.
			o.Reset();


			return o;
		}

		public new static string AomStaticSchemaClassName = "AM.ApplicationGroup";
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get {
			return "AM.ApplicationGroup";
		} }
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get {
			return AMSchema.Definition;
		} }


		public override string ToString() 
		{
			// ToString returns the XML serialization of the group and all its children.
			return Xml;
		}
	}
}
