/*
 * Represents a rule item that owns five child collections: files, folders, signature files,
 * network connections and drives. Each collection lives in the inherited m_objects map under its
 * schema-name constant. A getter creates and subscribes a default collection the first time the
 * collection is read. A setter rejects collections that already have an owner, raises OnChanging,
 * swaps the stored collection and its subscription, and then raises the change notifications
 * inside a transaction when a TransactionManager is present. ManufactureInstance is the factory,
 * and it resets every instance before returning it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;

using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.ApplicationGroup")]
	public class ApplicationGroup : RuleItem
	{
		/// <summary>
		/// Schema class name that can be read without an instance; it matches what the
		/// AomSchemaClassName override returns.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ApplicationGroup";

		/// <summary>
		/// If the assembly is set and SubClassName is non-empty, ManufactureInstance creates the
		/// named subclass instead.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		#region Constructors
		/// <summary>
		/// The constructor is protected, so outside code creates instances through
		/// ManufactureInstance, which also calls Reset.
		/// </summary>
		protected ApplicationGroup() : base()
		{

		}
		#endregion

		public static ApplicationGroup ManufactureInstance()
		{
			ApplicationGroup result = null;
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type t = SubClassAssembly.GetType( SubClassName );
				// The subclass's static ManufactureInstance is called with no arguments. The as
				// cast turns a result of any other type into null, and that null leads to the
				// exception below.
				result = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ApplicationGroup;
				if ( result == null )
				{
				}
			}
			else
			{
				result = new ApplicationGroup();
			}
			if ( result == null )
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroup");
			}
			// Reset is applied to every instance, whether this class or the subclass built it.
			result.Reset();
			return result;
		}

		#region Object Model

		#region Schema Attributes
		#endregion

		#region Attributes
		#endregion

		#region Objects
		// Attribute and object name constants
		public const string FilesSchemaName = "Files";
		/// <summary>
		/// These names are the keys in m_objects, and PropertyArgs carries them as the changed
		/// property's name.
		/// </summary>
		public const string FoldersSchemaName = "Folders";
		public const string SignatureFilesSchemaName = "SignatureFiles";
		public const string NetworkConnectionsSchemaName = "NetworkConnections";
		public const string DrivesSchemaName = "Drives";

		// Object accessor properties
		[AomXmlObject]
		[Browsable(false)]
		public FileCollection Files
		{
			get
			{
				object _key;
				// A stored collection is returned as it is, without creating a new one.
				if (m_objects.TryGetValue(FilesSchemaName, out _key)) {
					return (FileCollection)_key;
				}
				// On the first read a default collection is created, stored and subscribed. Later
				// reads return that same instance, and changes made inside it are passed to this
				// group.
				FileCollection default_obj = (FileCollection)FileCollection.ManufactureInstance();
				if (default_obj != null)
				{
					m_objects[FilesSchemaName] = default_obj;
					SubscribeToChildObject(FilesSchemaName, default_obj);
				}
				return default_obj;
			}
			set
			{
				// A collection that already has an owner is refused before any event is raised or
				// any state changes.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				object _key;
				bool bUsingDefaultValue = false;
				m_objects.TryGetValue(FilesSchemaName, out _key);
				// _key holds the current collection, or null if there is none. PropertyArgs
				// carries both values together with the IsObjectNull flag.
				bUsingDefaultValue = IsObjectNull(FilesSchemaName);
				PropertyArgs _args = new PropertyArgs(this, FilesSchemaName, true, value, _key, bUsingDefaultValue);
				// OnChanging runs before m_objects is modified, so an exception thrown there
				// leaves the old collection in place.
				OnChanging(this, _args);
				if (_key != null)
				{
					// The old collection is unsubscribed first, so it stops forwarding its changes
					// to this group.
					UnsubscribeFromChildObject( FilesSchemaName );
				}
				m_objects[FilesSchemaName] = value;
				if (value == null)
				{
					// Assigning null removes the entry instead of storing null, so the next read
					// of Files manufactures a fresh default.
					m_objects.Remove(FilesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject(FilesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
				try
				{
					// Only the notifications run inside the transaction. The stored collection has
					// already been replaced at this point.
					if (txManager != null)
					{
						txManager.BeginTransaction();
					}
					_args.Type = ValroTro.Aom.Events.Action.Value;
					OnChanged(this, _args);
					OnPropertyChanged( "Files" );
					if (txManager != null)
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business-rule violation calls Undo, and any other exception calls
					// Rollback; the exception is rethrown in both cases. With no transaction
					// manager, nothing here puts the previous collection back.
					if (ex is AomBusinessRuleViolationException)
					{
						if (txManager != null)
						{
							txManager.Undo();
						}
					}
					else
					{
						if (txManager != null)
						{
							txManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		// Object accessor properties
		[AomXmlObject]
		[Browsable(false)]
		public FolderCollection Folders
		{
			get
			{
				object _key;
				if (m_objects.TryGetValue(FoldersSchemaName, out _key)) {
					return (FolderCollection)_key;
				}
				// Works the same way as Files, but for the FolderCollection stored under
				// "Folders".
				FolderCollection default_obj = (FolderCollection)FolderCollection.ManufactureInstance();
				if (default_obj != null)
				{
					m_objects[FoldersSchemaName] = default_obj;
					SubscribeToChildObject(FoldersSchemaName, default_obj);
				}
				return default_obj;
			}
			set
			{
				// Ownership check, change events and transaction handling match the Files setter.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				object _key;
				bool bUsingDefaultValue = false;
				m_objects.TryGetValue(FoldersSchemaName, out _key);
				bUsingDefaultValue = IsObjectNull(FoldersSchemaName);
				PropertyArgs _args = new PropertyArgs(this, FoldersSchemaName, true, value, _key, bUsingDefaultValue);
				OnChanging(this, _args);
				if (_key != null)
				{
					UnsubscribeFromChildObject( FoldersSchemaName );
				}
				m_objects[FoldersSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(FoldersSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject(FoldersSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
				try
				{
					if (txManager != null)
					{
						txManager.BeginTransaction();
					}
					_args.Type = ValroTro.Aom.Events.Action.Value;
					OnChanged(this, _args);
					OnPropertyChanged( "Folders" );
					if (txManager != null)
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (txManager != null)
						{
							txManager.Undo();
						}
					}
					else
					{
						if (txManager != null)
						{
							txManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		// Object accessor properties
		[AomXmlObject]
		[Browsable(false)]
		public SignatureFileCollection SignatureFiles
		{
			get
			{
				object _key;
				if (m_objects.TryGetValue(SignatureFilesSchemaName, out _key)) {
					return (SignatureFileCollection)_key;
				}
				// Works the same way as Files, but for the SignatureFileCollection stored under
				// "SignatureFiles".
				SignatureFileCollection default_obj = (SignatureFileCollection)SignatureFileCollection.ManufactureInstance();
				if (default_obj != null)
				{
					m_objects[SignatureFilesSchemaName] = default_obj;
					SubscribeToChildObject(SignatureFilesSchemaName, default_obj);
				}
				return default_obj;
			}
			set
			{
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				object _key;
				bool bUsingDefaultValue = false;
				m_objects.TryGetValue(SignatureFilesSchemaName, out _key);
				bUsingDefaultValue = IsObjectNull(SignatureFilesSchemaName);
				PropertyArgs _args = new PropertyArgs(this, SignatureFilesSchemaName, true, value, _key, bUsingDefaultValue);
				OnChanging(this, _args);
				if (_key != null)
				{
					UnsubscribeFromChildObject( SignatureFilesSchemaName );
				}
				m_objects[SignatureFilesSchemaName] = value;
				if (value == null)
				{
					// Null removes the entry, so the next read creates a new default collection.
					m_objects.Remove(SignatureFilesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject(SignatureFilesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
				try
				{
					if (txManager != null)
					{
						txManager.BeginTransaction();
					}
					_args.Type = ValroTro.Aom.Events.Action.Value;
					OnChanged(this, _args);
					OnPropertyChanged( "SignatureFiles" );
					if (txManager != null)
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (txManager != null)
						{
							txManager.Undo();
						}
					}
					else
					{
						if (txManager != null)
						{
							txManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		// Object accessor properties
		[AomXmlObject]
		[Browsable(false)]
		public NetworkConnectionCollection NetworkConnections
		{
			get
			{
				object _key;
				if (m_objects.TryGetValue(NetworkConnectionsSchemaName, out _key)) {
					return (NetworkConnectionCollection)_key;
				}
				// Works the same way as Files, but for the NetworkConnectionCollection stored
				// under "NetworkConnections".
				NetworkConnectionCollection default_obj = (NetworkConnectionCollection)NetworkConnectionCollection.ManufactureInstance();
				if (default_obj != null)
				{
					m_objects[NetworkConnectionsSchemaName] = default_obj;
					SubscribeToChildObject(NetworkConnectionsSchemaName, default_obj);
				}
				return default_obj;
			}
			set
			{
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				object _key;
				bool bUsingDefaultValue = false;
				m_objects.TryGetValue(NetworkConnectionsSchemaName, out _key);
				bUsingDefaultValue = IsObjectNull(NetworkConnectionsSchemaName);
				PropertyArgs _args = new PropertyArgs(this, NetworkConnectionsSchemaName, true, value, _key, bUsingDefaultValue);
				OnChanging(this, _args);
				if (_key != null)
				{
					UnsubscribeFromChildObject( NetworkConnectionsSchemaName );
				}
				m_objects[NetworkConnectionsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove(NetworkConnectionsSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject(NetworkConnectionsSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
				try
				{
					if (txManager != null)
					{
						txManager.BeginTransaction();
					}
					_args.Type = ValroTro.Aom.Events.Action.Value;
					OnChanged(this, _args);
					OnPropertyChanged( "NetworkConnections" );
					if (txManager != null)
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (txManager != null)
						{
							txManager.Undo();
						}
					}
					else
					{
						if (txManager != null)
						{
							txManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		// Object accessor properties
		[AomXmlObject]
		[Browsable(false)]
		public DriveCollection Drives
		{
			get
			{
				object _key;
				if (m_objects.TryGetValue(DrivesSchemaName, out _key)) {
					return (DriveCollection)_key;
				}
				// Works the same way as Files, but for the DriveCollection stored under "Drives".
				DriveCollection default_obj = (DriveCollection)DriveCollection.ManufactureInstance();
				if (default_obj != null)
				{
					m_objects[DrivesSchemaName] = default_obj;
					SubscribeToChildObject(DrivesSchemaName, default_obj);
				}
				return default_obj;
			}
			set
			{
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				object _key;
				bool bUsingDefaultValue = false;
				m_objects.TryGetValue(DrivesSchemaName, out _key);
				bUsingDefaultValue = IsObjectNull(DrivesSchemaName);
				PropertyArgs _args = new PropertyArgs(this, DrivesSchemaName, true, value, _key, bUsingDefaultValue);
				OnChanging(this, _args);
				if (_key != null)
				{
					UnsubscribeFromChildObject( DrivesSchemaName );
				}
				m_objects[DrivesSchemaName] = value;
				if (value == null)
				{
					// Null clears the entry, just as it does for the other collections.
					m_objects.Remove(DrivesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject(DrivesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
				try
				{
					if (txManager != null)
					{
						txManager.BeginTransaction();
					}
					_args.Type = ValroTro.Aom.Events.Action.Value;
					OnChanged(this, _args);
					OnPropertyChanged( "Drives" );
					if (txManager != null)
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (txManager != null)
						{
							txManager.Undo();
						}
					}
					else
					{
						if (txManager != null)
						{
							txManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}
		#endregion

		#region Parents
		#endregion

		#region Children
		#endregion

		#region Operations
		#endregion

		#endregion

		#region Definition
		// AomSchemaClassName Property override
		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.ApplicationGroup";
			}
		}

		// AomSchemaDefinition Property override
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// The same AMSchema.Definition object is returned here as in the dictionaries and
				// in ApplicationGroupReference.
				return AMSchema.Definition;
			}
		}

		#endregion

		/// <summary>
		/// ToString returns the object's XML form taken from the base class, not the type name.
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		}
}
}
