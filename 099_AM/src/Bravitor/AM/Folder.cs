namespace Bravitor.AM
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Reflection;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;

	/// <summary>
	/// A folder structure when applied adds the contents of aspecified folder into the users personal desktop folder.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.Folder")]
	public class Folder : AM.RuleItem
	{
		/// <summary>
		/// Assembly containing the replacement class for Bravitor.AM.Folder
		/// You must first set the subclass name before setting this assembly.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		
		/// <summary>
		/// Subclass Name for Bravitor.AM.Folder
		/// Set the subclass name before setting the assembly.
		/// </summary>
		public static string SubClassName = null;
		
		/// <summary>
		/// Used to reference the property ItemKey in the 'IXmlData.SetValue' method and within AOM.
		/// </summary>
		public const string ItemKeySchemaName = "ItemKey";
		
		/// <summary>
		/// Used to reference the property ApplyAccessTimes in the 'IXmlData.SetValue' method and within AOM.
		/// </summary>
		public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";
		
		/// <summary>
		/// Used to reference the property TrustedOwnershipChecking in the 'IXmlData.SetValue' method and within AOM.
		/// </summary>
		public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
		
		/// <summary>
		/// Used to reference the property Recursive in the 'IXmlData.SetValue' method and within AOM.
		/// </summary>
		public const string RecursiveSchemaName = "Recursive";
		
		/// <summary>
		/// Used to reference the property AccessTimes in the 'IXmlData.SetValue' method and within AOM.
		/// </summary>
		public const string AccessTimesSchemaName = "AccessTimes";
		
		/// <summary>
		/// Used to reference the property Metadata in the 'IXmlData.SetValue' method and within AOM.
		/// </summary>
		public const string MetadataSchemaName = "Metadata";
		
		/// <summary>
		/// Schema class name string for Bravitor.AM.Folder
		/// </summary>
		new public static string AomStaticSchemaClassName = "AM.Folder";
		
		/// <summary>
		/// Protected constructor to avoid direct instantiation of the object, use the factory method 'ManufactureInstance' instead to construct objects.
		/// </summary>
		protected Folder()
		{
		}
		
		#region Public Methods       

		/// <summary>
		/// This is the main factory method, to create an instance of AM.Folder
		/// </summary>
		/// <returns>Builds a new instance of AM.Folder</returns>
		public static Folder ManufactureInstance()
		{
			// The factory is the only way to build a Folder, so that every instance has been
			// through Reset before it is used.
			Folder newObject = null;

			// Go through this code path if there is a sub class assembly defined
			if (SubClassAssembly != null
				&& SubClassName != null && SubClassName.Length > 0)
			{
				// GetType returns null for an unknown name, so a wrong SubClassName fails here
				// with a NullReferenceException rather than reaching the null check below.
				System.Type newSubClassType = SubClassAssembly.GetType(SubClassName);
				// The replacement type must expose a static parameterless ManufactureInstance; a
				// result that is not a Folder becomes null through the "as" cast.
				newObject = newSubClassType.InvokeMember("ManufactureInstance",
						BindingFlags.InvokeMethod, null, null, null) as Folder;

				if (newObject == null)
				{
					/*<PM!94ba4e33-9864-4e2c-b10b-8dbecaa93084!@PM>The replacement class 'Bravitor.AM.Folder' was not found. Check the assembly has been included in the list of referenced assemblies during compilation.</PM>*/
				}
			}
			else
			{
				// This is the normal code path
				newObject = new AM.Folder();
			}

			// Both paths end here, so a failed replacement and a failed direct construction report
			// the same exception.
			if (newObject == null)
			{
				// Unexpected - no subclass found, but the base version couldn't be allocated
				throw new AomApplicationException("ERROR: Failed to create an instance of class Folder");
			}

			// Reset the object
			newObject.Reset();

			// Reset has already run on the returned object, whichever path built it.
			return newObject;
		}

		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets the schema class name relating to an instance of Bravitor.AM.Folder
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.Folder";
			}
		}
		
		/// <summary>
		/// Gets the schema definition relating to an instance of Bravitor.AM.Folder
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
		/// Index into a collection of folders.
		/// </summary>
		[AomXmlAttribute]
		public virtual string ItemKey
		{
			get
            {
				object _tempResult;
				
				// A stored value takes priority; the schema default is used only when the key has
				// never been written.
				if (m_attributes.TryGetValue("ItemKey", out _tempResult)) {
					return Convert.ToString(_tempResult);
				}
				
				AomAttribute _tempSchemaDef;
				// The key combines the schema class name and the property name, and it must match
				// the generated static schema exactly, or every read of an unset value throws.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ItemKey", out _tempSchemaDef))
				{
					return Convert.ToString(_tempSchemaDef.Default);
				}
				else {
					throw new System.ApplicationException("ERROR: The attribute \'AM.Folder.ItemKey\' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				
			}
			set
			{
				// _tempIsDefault stays false when the key is already present, even if the stored
				// value equals the schema default.
				bool _tempIsDefault = false;
				object _tempOldValue;
				if (!m_attributes.TryGetValue("ItemKey", out _tempOldValue))
				{
					// In case the property has not been set previously,
					// we obtain the default value from the schema.
					AomAttribute _tempSchemaDef;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ItemKey", out _tempSchemaDef))
					{
						// If the schema has no entry, the old value passed to listeners is null
						// rather than an exception, unlike the getter.
						_tempOldValue = Convert.ToString(_tempSchemaDef.Default);
						_tempIsDefault = true;
					}
				}

				// We create a notification object that is passed to all events that are fired
				// as a result of this property being set.
				PropertyArgs	_tempArgs	= new PropertyArgs(this, "ItemKey", true, value, 
															   _tempOldValue, _tempIsDefault);

				// We first notify all listeners of the imminent change to this
				// property so that they can intercept the event if they wish to.
				OnChanging(this, _tempArgs);

				// We now store the new value in the attribute dictionary
				m_attributes["ItemKey"] = value;

				// We enter a transaction for the duration of the events that being
				// fired here so that objects can undo or cancel their work if a constraint
				// fails - which it might do in the line below.
				Manager _tempTransactionManager = this.TransactionManager;

				// The value is stored before the transaction begins, so a failure in OnChanged
				// relies on Undo or Rollback to restore it.
				try
				{
					if (_tempTransactionManager != null)
						_tempTransactionManager.BeginTransaction();

					// We fire the event which actually causes the constraints
					// to be checked to see if the new value is permissible.
					_tempArgs.Type = ValroTro.Aom.Events.Action.MODIFY;
					// Constraint checks run inside OnChanged, so an exception raised here aborts
					// the commit and the property notification.
					this.OnChanged(this, _tempArgs);

					// We notify all XmlSerializer and other Xml listeners of the change
					OnPropertyChanged("ItemKey");

					// All constraints passed. Commit the transaction if we are the subject of
					// a transaction and we can commit our work.
					if (_tempTransactionManager != null)
					{
						_tempTransactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Something bad happened beyond our control. Clean up the transaction
					// and we rethrow..
					if (ex is AomBusinessRuleViolationException)
					{
						// A business-rule violation is undone; any other exception rolls the
						// transaction back. Either way the exception is rethrown.
						if (_tempTransactionManager != null)
							_tempTransactionManager.Undo();
					}
					else
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Rollback();
					}

					// throw(ex) restarts the stack trace at this line, so the original throw site
					// is lost.
					throw(ex);
				}
			}
		}

		/// <summary>
		/// Indicates whether home cast access times should be applied to the files within the folder.
		/// </summary>
		[AomXmlAttribute]
		public bool ApplyAccessTimes
		{
			get
            {
				object _tempResult;
				
				if (m_attributes.TryGetValue("ApplyAccessTimes", out _tempResult)) {
					// Convert.ToBoolean accepts stored strings such as "True" as well as bool
					// values, so values loaded from XML read back correctly.
					return Convert.ToBoolean(_tempResult);
				}
				
				AomAttribute _tempSchemaDef;
				// Same lookup rule as ItemKey: a missing schema entry makes reading an unset value
				// throw.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ApplyAccessTimes", out _tempSchemaDef))
				{
					return Convert.ToBoolean(_tempSchemaDef.Default);
				}
				else {
					throw new System.ApplicationException("ERROR: The attribute \'AM.Folder.ApplyAccessTimes\' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				
			}
			set
			{
				bool _tempIsDefault = false;
				object _tempOldValue;
				if (!m_attributes.TryGetValue("ApplyAccessTimes", out _tempOldValue))
				{
					// In case the property has not been set previously,
					// we obtain the default value from the schema.
					AomAttribute _tempSchemaDef;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ApplyAccessTimes", out _tempSchemaDef))
					{
						_tempOldValue = Convert.ToBoolean(_tempSchemaDef.Default);
						_tempIsDefault = true;
					}
				}

				// We create a notification object that is passed to all events that are fired
				// as a result of this property being set.
				PropertyArgs	_tempArgs	= new PropertyArgs(this, "ApplyAccessTimes", true, value, 
															   _tempOldValue, _tempIsDefault);

				// We first notify all listeners of the imminent change to this
				// property so that they can intercept the event if they wish to.
				OnChanging(this, _tempArgs);

				// We now store the new value in the attribute dictionary
				m_attributes["ApplyAccessTimes"] = value;

				// We enter a transaction for the duration of the events that being
				// fired here so that objects can undo or cancel their work if a constraint
				// fails - which it might do in the line below.
				Manager _tempTransactionManager = this.TransactionManager;

				// ApplyAccessTimes uses the same store-then-validate order as ItemKey, so rollback
				// must undo the dictionary write.
				try
				{
					if (_tempTransactionManager != null)
						_tempTransactionManager.BeginTransaction();

					// We fire the event which actually causes the constraints
					// to be checked to see if the new value is permissible.
					_tempArgs.Type = ValroTro.Aom.Events.Action.MODIFY;
					this.OnChanged(this, _tempArgs);

					// We notify all XmlSerializer and other Xml listeners of the change
					OnPropertyChanged("ApplyAccessTimes");

					// All constraints passed. Commit the transaction if we are the subject of
					// a transaction and we can commit our work.
					if (_tempTransactionManager != null)
					{
						_tempTransactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Something bad happened beyond our control. Clean up the transaction
					// and we rethrow..
					if (ex is AomBusinessRuleViolationException)
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Undo();
					}
					else
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Rollback();
					}

					throw(ex);
				}
			}
		}

		/// <summary>
		/// Indicates whether trusted ownership of files within the folder should be checked.
		/// </summary>
		[AomXmlAttribute]
		public bool TrustedOwnershipChecking
		{
			get
            {
				object _tempResult;
				
				if (m_attributes.TryGetValue("TrustedOwnershipChecking", out _tempResult)) {
					// An unparsable stored value makes Convert.ToBoolean throw a FormatException
					// from the getter.
					return Convert.ToBoolean(_tempResult);
				}
				
				AomAttribute _tempSchemaDef;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.TrustedOwnershipChecking", out _tempSchemaDef))
				{
					return Convert.ToBoolean(_tempSchemaDef.Default);
				}
				else {
					throw new System.ApplicationException("ERROR: The attribute \'AM.Folder.TrustedOwnershipChecking\' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				
			}
			set
			{
				bool _tempIsDefault = false;
				object _tempOldValue;
				if (!m_attributes.TryGetValue("TrustedOwnershipChecking", out _tempOldValue))
				{
					// In case the property has not been set previously,
					// we obtain the default value from the schema.
					AomAttribute _tempSchemaDef;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.TrustedOwnershipChecking", out _tempSchemaDef))
					{
						_tempOldValue = Convert.ToBoolean(_tempSchemaDef.Default);
						_tempIsDefault = true;
					}
				}

				// We create a notification object that is passed to all events that are fired
				// as a result of this property being set.
				PropertyArgs	_tempArgs	= new PropertyArgs(this, "TrustedOwnershipChecking", true, value, 
															   _tempOldValue, _tempIsDefault);

				// We first notify all listeners of the imminent change to this
				// property so that they can intercept the event if they wish to.
				OnChanging(this, _tempArgs);

				// We now store the new value in the attribute dictionary
				m_attributes["TrustedOwnershipChecking"] = value;

				// We enter a transaction for the duration of the events that being
				// fired here so that objects can undo or cancel their work if a constraint
				// fails - which it might do in the line below.
				Manager _tempTransactionManager = this.TransactionManager;

				// Same store-then-validate order as ItemKey; a failed constraint is reverted by
				// the transaction manager, not here.
				try
				{
					if (_tempTransactionManager != null)
						_tempTransactionManager.BeginTransaction();

					// We fire the event which actually causes the constraints
					// to be checked to see if the new value is permissible.
					_tempArgs.Type = ValroTro.Aom.Events.Action.MODIFY;
					this.OnChanged(this, _tempArgs);

					// We notify all XmlSerializer and other Xml listeners of the change
					OnPropertyChanged("TrustedOwnershipChecking");

					// All constraints passed. Commit the transaction if we are the subject of
					// a transaction and we can commit our work.
					if (_tempTransactionManager != null)
					{
						_tempTransactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Something bad happened beyond our control. Clean up the transaction
					// and we rethrow..
					if (ex is AomBusinessRuleViolationException)
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Undo();
					}
					else
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Rollback();
					}

					throw(ex);
				}
			}
		}

		/// <summary>
		/// Indicates whether subfolders should be processed too.
		/// </summary>
		[AomXmlAttribute]
		public bool Recursive
		{
			get
            {
				object _tempResult;
				
				if (m_attributes.TryGetValue("Recursive", out _tempResult)) {
					// Recursive defaults to the schema value until it is first assigned.
					return Convert.ToBoolean(_tempResult);
				}
				
				AomAttribute _tempSchemaDef;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.Recursive", out _tempSchemaDef))
				{
					return Convert.ToBoolean(_tempSchemaDef.Default);
				}
				else {
					throw new System.ApplicationException("ERROR: The attribute \'AM.Folder.Recursive\' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				
			}
			set
			{
				bool _tempIsDefault = false;
				object _tempOldValue;
				if (!m_attributes.TryGetValue("Recursive", out _tempOldValue))
				{
					// In case the property has not been set previously,
					// we obtain the default value from the schema.
					AomAttribute _tempSchemaDef;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.Recursive", out _tempSchemaDef))
					{
						_tempOldValue = Convert.ToBoolean(_tempSchemaDef.Default);
						_tempIsDefault = true;
					}
				}

				// We create a notification object that is passed to all events that are fired
				// as a result of this property being set.
				PropertyArgs	_tempArgs	= new PropertyArgs(this, "Recursive", true, value, 
															   _tempOldValue, _tempIsDefault);

				// We first notify all listeners of the imminent change to this
				// property so that they can intercept the event if they wish to.
				OnChanging(this, _tempArgs);

				// We now store the new value in the attribute dictionary
				m_attributes["Recursive"] = value;

				// We enter a transaction for the duration of the events that being
				// fired here so that objects can undo or cancel their work if a constraint
				// fails - which it might do in the line below.
				Manager _tempTransactionManager = this.TransactionManager;

				// Same store-then-validate order as ItemKey.
				try
				{
					if (_tempTransactionManager != null)
						_tempTransactionManager.BeginTransaction();

					// We fire the event which actually causes the constraints
					// to be checked to see if the new value is permissible.
					_tempArgs.Type = ValroTro.Aom.Events.Action.MODIFY;
					this.OnChanged(this, _tempArgs);

					// We notify all XmlSerializer and other Xml listeners of the change
					OnPropertyChanged("Recursive");

					// All constraints passed. Commit the transaction if we are the subject of
					// a transaction and we can commit our work.
					if (_tempTransactionManager != null)
					{
						_tempTransactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Something bad happened beyond our control. Clean up the transaction
					// and we rethrow..
					if (ex is AomBusinessRuleViolationException)
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Undo();
					}
					else
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Rollback();
					}

					throw(ex);
				}
			}
		}

		/// <summary>
		/// Specifies an access time for a file that has been copied in to the cache as a result of a HomeCast processing rule.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public AccessTimes AccessTimes
		{
			get 	
            {
				object _tempOldValue;

				// The child object is created on first read, so reading AccessTimes never returns
				// null once a manufacture succeeds and even a read changes m_objects.
				if (m_objects.TryGetValue(AccessTimesSchemaName, out _tempOldValue)) 
				{
					return (AM.AccessTimes)_tempOldValue;
				}
				
				AM.AccessTimes _tempNewValue = AM.AccessTimes.ManufactureInstance();
				if (_tempNewValue != null)
				{
					m_objects[AccessTimesSchemaName] = _tempNewValue;
					// The created child is subscribed immediately so its own changes propagate to
					// this folder.
					SubscribeToChildObject(AccessTimesSchemaName, _tempNewValue);
				}

				return _tempNewValue;
            }
			set
			{
				if (value != null)
				{
					// A child can have only one owner; assigning one already attached elsewhere
					// throws before any state changes.
					if (value.IsOwned)
					{
						throw new AomObjectAlreadyOwnedException();
					}
				}

				object _tempOldValue;
				bool _tempIsDefault = false;
				
				m_objects.TryGetValue(AccessTimesSchemaName, out _tempOldValue);
				// The old value counts as default when no child object is currently stored.
				_tempIsDefault = IsObjectNull(AccessTimesSchemaName);

				// We create a notification object that is passed to all events that are fired
				// as a result of this property being set.
				PropertyArgs	_tempArgs	= new PropertyArgs(this, "AccessTimes", true, value, 
															   _tempOldValue, _tempIsDefault);

				// We first notify all listeners of the imminent change to this
				// property so that they can intercept the event if they wish to.
				OnChanging(this, _tempArgs);

				// Unsubscribe from the old value
				if (_tempOldValue != null) {
					// The old child is unsubscribed before replacement so it stops forwarding
					// events to this folder.
					this.UnsubscribeFromChildObject(AccessTimesSchemaName);
				}

				// We now store the new value in the attribute dictionary
				m_objects[AccessTimesSchemaName] = value;

				if (value == null)
				{
					// Assigning null removes the entry, so the next read manufactures a fresh
					// default child instead of returning null.
					m_objects.Remove(AccessTimesSchemaName);
				}

				// Subscribe to the new value if it is not null
				if (value != null) {
					this.SubscribeToChildObject(AccessTimesSchemaName, value);
				}

				// We enter a transaction for the duration of the events that being
				// fired here so that objects can undo or cancel their work if a constraint
				// fails - which it might do in the line below.
				Manager _tempTransactionManager = this.TransactionManager;

				// As with the attributes, the object is swapped and subscribed before constraints
				// run inside the transaction.
				try
				{
					if (_tempTransactionManager != null)
						_tempTransactionManager.BeginTransaction();

					// We fire the event which actually causes the constraints
					// to be checked to see if the new value is permissible.
					_tempArgs.Type = ValroTro.Aom.Events.Action.MODIFY;
					this.OnChanged(this, _tempArgs);

					// We notify all XmlSerializer and other Xml listeners of the change
					OnPropertyChanged("AccessTimes");

					// All constraints passed. Commit the transaction if we are the subject of
					// a transaction and we can commit our work.
					if (_tempTransactionManager != null)
					{
						_tempTransactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Something bad happened beyond our control. Clean up the transaction
					// and we rethrow..
					if (ex is AomBusinessRuleViolationException)
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Undo();
					}
					else
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Rollback();
					}

					throw(ex);
				}
				

  			}
		}
  

		/// <summary>
		/// File metadata associated with all files in the folder.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public FileMetadata Metadata
		{
			get 	
            {
				object _tempOldValue;

				// Metadata is lazily created on first read, like AccessTimes.
				if (m_objects.TryGetValue(MetadataSchemaName, out _tempOldValue)) 
				{
					return (AM.FileMetadata)_tempOldValue;
				}
				
				AM.FileMetadata _tempNewValue = AM.FileMetadata.ManufactureInstance();
				if (_tempNewValue != null)
				{
					m_objects[MetadataSchemaName] = _tempNewValue;
					SubscribeToChildObject(MetadataSchemaName, _tempNewValue);
				}

				return _tempNewValue;
            }
			set
			{
				if (value != null)
				{
					// Reject a child already owned by another object before touching state.
					if (value.IsOwned)
					{
						throw new AomObjectAlreadyOwnedException();
					}
				}

				object _tempOldValue;
				bool _tempIsDefault = false;
				
				m_objects.TryGetValue(MetadataSchemaName, out _tempOldValue);
				_tempIsDefault = IsObjectNull(MetadataSchemaName);

				// We create a notification object that is passed to all events that are fired
				// as a result of this property being set.
				PropertyArgs	_tempArgs	= new PropertyArgs(this, "Metadata", true, value, 
															   _tempOldValue, _tempIsDefault);

				// We first notify all listeners of the imminent change to this
				// property so that they can intercept the event if they wish to.
				OnChanging(this, _tempArgs);

				// Unsubscribe from the old value
				if (_tempOldValue != null) {
					this.UnsubscribeFromChildObject(MetadataSchemaName);
				}

				// We now store the new value in the attribute dictionary
				m_objects[MetadataSchemaName] = value;

				if (value == null)
				{
					// Null clears the entry; the next getter call will manufacture a new
					// FileMetadata.
					m_objects.Remove(MetadataSchemaName);
				}

				// Subscribe to the new value if it is not null
				if (value != null) {
					this.SubscribeToChildObject(MetadataSchemaName, value);
				}

				// We enter a transaction for the duration of the events that being
				// fired here so that objects can undo or cancel their work if a constraint
				// fails - which it might do in the line below.
				Manager _tempTransactionManager = this.TransactionManager;

				// Same swap-then-validate order as AccessTimes.
				try
				{
					if (_tempTransactionManager != null)
						_tempTransactionManager.BeginTransaction();

					// We fire the event which actually causes the constraints
					// to be checked to see if the new value is permissible.
					_tempArgs.Type = ValroTro.Aom.Events.Action.MODIFY;
					this.OnChanged(this, _tempArgs);

					// We notify all XmlSerializer and other Xml listeners of the change
					OnPropertyChanged("Metadata");

					// All constraints passed. Commit the transaction if we are the subject of
					// a transaction and we can commit our work.
					if (_tempTransactionManager != null)
					{
						_tempTransactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Something bad happened beyond our control. Clean up the transaction
					// and we rethrow..
					if (ex is AomBusinessRuleViolationException)
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Undo();
					}
					else
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Rollback();
					}

					throw(ex);
				}
				

  			}
		}
  
		#endregion

		/// <summary>
		/// This method flattens out the Folder object tree into an xml string.
		/// </summary> 
		/// <returns> The xml string value of this Folder object tree. </returns>
		public override string ToString()
		{
			// ToString returns the full serialized XML, which may be large for a deep tree.
			return this.Xml;
		}

	}
}
