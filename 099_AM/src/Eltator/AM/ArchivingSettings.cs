using System;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using System.Reflection;

namespace Eltator.AM
{
	/// <summary>
	/// Settings object for archiving user files. Every property reads from the instance
	/// dictionaries first and falls back to the static schema default, so an unset property reports
	/// the schema default without storing it. Every setter runs the same sequence: validate,
	/// announce OnChanging, store, then raise OnChanged inside the owner's transaction.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ArchivingSettings")]
	public class ArchivingSettings : AomObject
	{
		#region Member Variables
		#endregion

		#region Static Properties
		///<summary>Stores a reference to the Assembly containing the sub class.</summary> 
		public static Assembly SubClassAssembly;
		///<summary>Stores the fully qualified class name of the sub class.</summary> 
		public static string SubClassName;
		///<summary>The schema name of the ArchivingEnabled property</summary>
		public const string ArchivingEnabledSchemaName = "ArchivingEnabled";
		///<summary>The schema name of the NoAdminOwnedFiles property</summary>
		public const string NoAdminOwnedFilesSchemaName = "NoAdminOwnedFiles";
		///<summary>The schema name of the OverwriteExistingFiles property</summary>
		public const string OverwriteExistingFilesSchemaName = "OverwriteExistingFiles";
		///<summary>The schema name of the AnonymousEnabled property</summary>
		public const string AnonymousEnabledSchemaName = "AnonymousEnabled";
		///<summary>The schema name of the TotalLimit property</summary>
		public const string TotalLimitSchemaName = "TotalLimit";
		///<summary>The schema name of the UserLimit property</summary>
		public const string UserLimitSchemaName = "UserLimit";
		///<summary>The schema name of the ArchiveLessThanEnabled property</summary>
		public const string ArchiveLessThanEnabledSchemaName = "ArchiveLessThanEnabled";
		///<summary>The schema name of the ArchiveLessThanAmount property</summary>
		public const string ArchiveLessThanAmountSchemaName = "ArchiveLessThanAmount";
		///<summary>The schema name of the OverwriteOldest property</summary>
		public const string OverwriteOldestSchemaName = "OverwriteOldest";
		///<summary>The schema name of the ArchiveFolders property</summary>
		public const string ArchiveFoldersSchemaName = "ArchiveFolders";
		#endregion
		#region Constructor and Destructor
		///<summary>
		///Protected constructor.
		///It is not possible to directly create an instance of this class.
		///</summary>
		protected ArchivingSettings() : base() {}
		#region Manufacture methods.
		///<summary>Creates an instance of ArchivingSettings.</summary>
		///<returns>A reference to an instance of ArchivingSettings.</returns>
		public static ArchivingSettings ManufactureInstance()
		{
			// Instances come only from here, never from the protected constructor, so that a
			// registered subclass can take over creation and every instance gets Reset before use.
			ArchivingSettings instance = null;

			// The subclass is used only when both the assembly and a non-empty class name are set.
			// With either one missing, the base class is built instead.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The subclass's own static ManufactureInstance is called by reflection with no
				// arguments. If it returns something that is not an ArchivingSettings, the "as"
				// cast yields null and the check below throws.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ArchivingSettings;
			}
			else
			{
				instance = new ArchivingSettings();
			}

			// This can only trigger on the subclass path, because the direct constructor never
			// yields null.
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ArchivingSettings");
			}


			// Reset runs on both creation paths, so a subclass instance is also brought to its
			// initial state before the caller sees it.
			instance.Reset();
			return instance;
		}
		#endregion
		#endregion

		#region ToString methods
		///<summary>Returns a string representation of the object.</summary>
		///<returns>A string representation of the object.</returns>
		public override string ToString()
		{
			// The string form is the object's XML, so it may be costly for large folder
			// collections.
			return Xml;
		}
		#endregion

		/// <summary>The name of the object in the static schema.</summary>
		public static string AomStaticSchemaClassName = "AM.ArchivingSettings";
		#region Properties
		/// <summary>
		///  Gets or Sets the name of the class as defined in the AOM schema.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// This name must match the FullyQualifiedName in the class's XML attribute and
			// AomStaticSchemaClassName. Serialization and schema lookups depend on all three
			// agreeing.
			get{ return "AM.ArchivingSettings"; }
		}
		/// <summary>
		///  Gets the AOM schema for this object.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		[AomXmlAttribute]
		public bool ArchivingEnabled
		{
			get
			{
				// See if the attribute is in the dictionary
				object value;
				// A value stored in the dictionary always wins over the schema default, even when
				// it equals the default.
				if(m_attributes.TryGetValue(ArchivingEnabledSchemaName, out value))
				{
					return System.Convert.ToBoolean(value); 
				}

				// Not found so get it from the schema
				AomAttribute attributeDef;
				// The lookup key is the class name plus the property name. Renaming either side
				// breaks the fallback and leads to the throw below.
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchivingEnabled", out attributeDef))
				{
					return System.Convert.ToBoolean(attributeDef.Default);
				}
				
				// This is reached only when the property was never set and the schema has no entry
				// for it.
				throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchivingEnabled' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

			}
			set
			{
				// This indicates that this object's property is about to change.
				// It gives a chance to the object and subscribing observers to prepare for and/or reject the change.
				PropertyArgs args = null;

				// The old value is captured before the store so observers can see both the old and
				// the new value.
				object tempValue;
				bool isFromSchema = false;
				if(!m_attributes.TryGetValue(ArchivingEnabledSchemaName, out tempValue))
				{
					// Not found so get it from the schema
					AomAttribute attributeDef;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchivingEnabled", out attributeDef))
					{
						tempValue = System.Convert.ToBoolean(attributeDef.Default); 
						// isFromSchema tells observers that the old value was the schema default
						// rather than an explicit setting. If the schema has no entry, the old
						// value stays null and the flag stays false.
						isFromSchema = true;
					}
				}
				
				args = new PropertyArgs(
						this,
						ArchivingSettings.ArchivingEnabledSchemaName, 
						true, 
						value,
						tempValue,
						isFromSchema 
						);
				// OnChanging runs before the dictionary is touched. An observer that throws here
				// rejects the change and leaves the stored value as it was.
				OnChanging(this as AomObjectBase, args);

				// ALLOW the set to occur
				m_attributes[ArchivingSettings.ArchivingEnabledSchemaName] = value;

				// If this object is owned by a parent object, we need to begin a transaction  on the parent, if it is not already in one.
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
			
				// From here on, the new value is already in the dictionary. The transaction only
				// covers the change notifications.
				try
				{
					// Without an owning transaction manager, notifications still fire but nothing
					// can be committed or rolled back.
					if(txManager != null) txManager.BeginTransaction();
					// The same args object is reused, now marked as Changed, so observers get the
					// identical old and new values in both phases.
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this as AomObjectBase, args);
					OnPropertyChanged(ArchivingSettings.ArchivingEnabledSchemaName);
					if(txManager != null) txManager.Commit();
				}
				catch(Exception e)
				{
					// A business rule violation raised by an OnChanged observer is undone. Any
					// other failure is rolled back. In both cases the exception is rethrown to the
					// caller.
					if(e is AomBusinessRuleViolationException)
					{
						if(txManager != null) txManager.Undo();
					}
					else
					{
						if(txManager != null) txManager.Rollback();	
					}
					throw e;
				}
			}
		}

		/// <summary>
		///  If this flag is set, the files which are owned by the administrator group are not archived.
		/// </summary>
		///<remarks>
		///  If this flag is set, the files which are owned by the administrator group are not archived.
		///</remarks>
		[AomXmlAttribute]
		public bool NoAdminOwnedFiles
		{
			// Same lookup order as ArchivingEnabled: dictionary, then schema default, then throw.
			get
			{
				// See if the attribute is in the dictionary
				object value;
				if(m_attributes.TryGetValue(NoAdminOwnedFilesSchemaName, out value))
				{
					return System.Convert.ToBoolean(value); 
				}

				// Not found so get it from the schema
				AomAttribute attributeDef;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.NoAdminOwnedFiles", out attributeDef))
				{
					return System.Convert.ToBoolean(attributeDef.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.NoAdminOwnedFiles' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

			}
			// This setter has no validation rule of its own. Observers can still reject the change
			// in OnChanging.
			set
			{
				// This indicates that this object's property is about to change.
				// It gives a chance to the object and subscribing observers to prepare for and/or reject the change.
				PropertyArgs args = null;

				object tempValue;
				bool isFromSchema = false;
				if(!m_attributes.TryGetValue(NoAdminOwnedFilesSchemaName, out tempValue))
				{
					// Not found so get it from the schema
					AomAttribute attributeDef;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.NoAdminOwnedFiles", out attributeDef))
					{
						tempValue = System.Convert.ToBoolean(attributeDef.Default); 
						isFromSchema = true;
					}
				}
				
				args = new PropertyArgs(
						this,
						ArchivingSettings.NoAdminOwnedFilesSchemaName, 
						true, 
						value,
						tempValue,
						isFromSchema 
						);
				// A rejection here leaves the previous value in place.
				OnChanging(this as AomObjectBase, args);

				// ALLOW the set to occur
				m_attributes[ArchivingSettings.NoAdminOwnedFilesSchemaName] = value;

				// If this object is owned by a parent object, we need to begin a transaction  on the parent, if it is not already in one.
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
			
				try
				{
					if(txManager != null) txManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this as AomObjectBase, args);
					OnPropertyChanged(ArchivingSettings.NoAdminOwnedFilesSchemaName);
					if(txManager != null) txManager.Commit();
				}
				catch(Exception e)
				{
					// Business rule failures are undone and other failures are rolled back, as for
					// every property of this class.
					if(e is AomBusinessRuleViolationException)
					{
						if(txManager != null) txManager.Undo();
					}
					else
					{
						if(txManager != null) txManager.Rollback();	
					}
					throw e;
				}
			}
		}

		/// <summary>
		///  If this flag is set, the existing files are overwritten. Otherwise the a new name is used for the file if there is a clash.
		/// </summary>
		///<remarks>
		///  If this flag is set, the existing files are overwritten. Otherwise the a new name is used for the file if there is a clash.
		///</remarks>
		[AomXmlAttribute]
		public bool OverwriteExistingFiles
		{
			// Same lookup order: dictionary, then schema default, then throw.
			get
			{
				// See if the attribute is in the dictionary
				object value;
				if(m_attributes.TryGetValue(OverwriteExistingFilesSchemaName, out value))
				{
					return System.Convert.ToBoolean(value); 
				}

				// Not found so get it from the schema
				AomAttribute attributeDef;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteExistingFiles", out attributeDef))
				{
					return System.Convert.ToBoolean(attributeDef.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.OverwriteExistingFiles' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

			}
			set
			{
				// This indicates that this object's property is about to change.
				// It gives a chance to the object and subscribing observers to prepare for and/or reject the change.
				PropertyArgs args = null;

				object tempValue;
				bool isFromSchema = false;
				if(!m_attributes.TryGetValue(OverwriteExistingFilesSchemaName, out tempValue))
				{
					// Not found so get it from the schema
					AomAttribute attributeDef;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteExistingFiles", out attributeDef))
					{
						tempValue = System.Convert.ToBoolean(attributeDef.Default); 
						isFromSchema = true;
					}
				}
				
				args = new PropertyArgs(
						this,
						ArchivingSettings.OverwriteExistingFilesSchemaName, 
						true, 
						value,
						tempValue,
						isFromSchema 
						);
				// Observers see the old value and the isFromSchema flag before the new value is
				// stored.
				OnChanging(this as AomObjectBase, args);

				// ALLOW the set to occur
				m_attributes[ArchivingSettings.OverwriteExistingFilesSchemaName] = value;

				// If this object is owned by a parent object, we need to begin a transaction  on the parent, if it is not already in one.
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
			
				try
				{
					if(txManager != null) txManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this as AomObjectBase, args);
					OnPropertyChanged(ArchivingSettings.OverwriteExistingFilesSchemaName);
					if(txManager != null) txManager.Commit();
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						if(txManager != null) txManager.Undo();
					}
					else
					{
						if(txManager != null) txManager.Rollback();	
					}
					throw e;
				}
			}
		}

		[AomXmlAttribute]
		public bool AnonymousEnabled
		{
			get
			{
				// See if the attribute is in the dictionary
				object value;
				// Same lookup order: dictionary, then schema default, then throw.
				if(m_attributes.TryGetValue(AnonymousEnabledSchemaName, out value))
				{
					return System.Convert.ToBoolean(value); 
				}

				// Not found so get it from the schema
				AomAttribute attributeDef;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.AnonymousEnabled", out attributeDef))
				{
					return System.Convert.ToBoolean(attributeDef.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.AnonymousEnabled' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

			}
			set
			{
				// This indicates that this object's property is about to change.
				// It gives a chance to the object and subscribing observers to prepare for and/or reject the change.
				PropertyArgs args = null;

				object tempValue;
				bool isFromSchema = false;
				if(!m_attributes.TryGetValue(AnonymousEnabledSchemaName, out tempValue))
				{
					// Not found so get it from the schema
					AomAttribute attributeDef;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.AnonymousEnabled", out attributeDef))
					{
						tempValue = System.Convert.ToBoolean(attributeDef.Default); 
						isFromSchema = true;
					}
				}
				
				args = new PropertyArgs(
						this,
						ArchivingSettings.AnonymousEnabledSchemaName, 
						true, 
						value,
						tempValue,
						isFromSchema 
						);
				// A rejection here leaves the previous value in place.
				OnChanging(this as AomObjectBase, args);

				// ALLOW the set to occur
				m_attributes[ArchivingSettings.AnonymousEnabledSchemaName] = value;

				// If this object is owned by a parent object, we need to begin a transaction  on the parent, if it is not already in one.
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
			
				try
				{
					if(txManager != null) txManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this as AomObjectBase, args);
					OnPropertyChanged(ArchivingSettings.AnonymousEnabledSchemaName);
					if(txManager != null) txManager.Commit();
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						if(txManager != null) txManager.Undo();
					}
					else
					{
						if(txManager != null) txManager.Rollback();	
					}
					throw e;
				}
			}
		}

		///<notes>
		///TotalLimit is an AomSimpleType with the following ValidationRules applied.
		///   MinValueRule: The value used by this validation rule is: 0.
		///</notes>
		/// <summary>
		/// The maximum number of bytes all the files of the archiving are allowed to use in total. Zero means that no total limit is defined by the administrator.
		/// </summary>
		///<remarks>
		/// The maximum number of bytes all the files of the archiving are allowed to use in total. Zero means that no total limit is defined by the administrator.
		///</remarks>
		[AomXmlAttribute]
		public int TotalLimit
		{
			get
			{
				// See if the attribute is in the dictionary
				object value;
				if(m_attributes.TryGetValue(TotalLimitSchemaName, out value))
				{
					// The stored value is boxed as an int by the setter, so the conversion is
					// exact. A value of 0 means no total limit.
					return System.Convert.ToInt32(value); 
				}

				// Not found so get it from the schema
				AomAttribute attributeDef;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.TotalLimit", out attributeDef))
				{
					return System.Convert.ToInt32(attributeDef.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.TotalLimit' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// The range check runs before OnChanging, so a negative value never reaches observers
			// and nothing is stored. For example, 0 is accepted as "no limit" and -1 throws.
			set
			{
				// Validation for MinValueRule
				if (value < 0)
				{
					AomMinValueOutOfRangeException ex = new AomMinValueOutOfRangeException(this, ArchivingSettings.TotalLimitSchemaName, value);
					throw ex;
				}
				// This indicates that this object's property is about to change.
				// It gives a chance to the object and subscribing observers to prepare for and/or reject the change.
				PropertyArgs args = null;

				object tempValue;
				bool isFromSchema = false;
				if(!m_attributes.TryGetValue(TotalLimitSchemaName, out tempValue))
				{
					// Not found so get it from the schema
					AomAttribute attributeDef;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.TotalLimit", out attributeDef))
					{
						// The schema default is converted to int so observers get the same type as
						// the new value.
						tempValue = System.Convert.ToInt32(attributeDef.Default); 
						isFromSchema = true;
					}
				}
				
				args = new PropertyArgs(
						this,
						ArchivingSettings.TotalLimitSchemaName, 
						true, 
						value,
						tempValue,
						isFromSchema 
						);
				OnChanging(this as AomObjectBase, args);

				// ALLOW the set to occur
				m_attributes[ArchivingSettings.TotalLimitSchemaName] = value;

				// If this object is owned by a parent object, we need to begin a transaction  on the parent, if it is not already in one.
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
			
				try
				{
					if(txManager != null) txManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this as AomObjectBase, args);
					OnPropertyChanged(ArchivingSettings.TotalLimitSchemaName);
					if(txManager != null) txManager.Commit();
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						if(txManager != null) txManager.Undo();
					}
					else
					{
						if(txManager != null) txManager.Rollback();	
					}
					throw e;
				}
			}
		}

		///<notes>
		///UserLimit is an AomSimpleType with the following ValidationRules applied.
		///   MinValueRule: The value used by this validation rule is: 0.
		///</notes>
		/// <summary>
		///  The maximum number of bytes the files of one individual user can take in the archive. Zero means that no limit per user is defined by the administrator.
		/// </summary>
		///<remarks>
		///  The maximum number of bytes the files of one individual user can take in the archive. Zero means that no limit per user is defined by the administrator.
		///</remarks>
		[AomXmlAttribute]
		public int UserLimit
		{
			get
			{
				// See if the attribute is in the dictionary
				object value;
				// A value of 0 means no per-user limit.
				if(m_attributes.TryGetValue(UserLimitSchemaName, out value))
				{
					return System.Convert.ToInt32(value); 
				}

				// Not found so get it from the schema
				AomAttribute attributeDef;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.UserLimit", out attributeDef))
				{
					return System.Convert.ToInt32(attributeDef.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.UserLimit' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// The same minimum of 0 applies as for TotalLimit. No check relates UserLimit to
			// TotalLimit, so a per-user limit larger than the total limit is accepted.
			set
			{
				// Validation for MinValueRule
				if (value < 0)
				{
					AomMinValueOutOfRangeException ex = new AomMinValueOutOfRangeException(this, ArchivingSettings.UserLimitSchemaName, value);
					throw ex;
				}
				// This indicates that this object's property is about to change.
				// It gives a chance to the object and subscribing observers to prepare for and/or reject the change.
				PropertyArgs args = null;

				object tempValue;
				bool isFromSchema = false;
				if(!m_attributes.TryGetValue(UserLimitSchemaName, out tempValue))
				{
					// Not found so get it from the schema
					AomAttribute attributeDef;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.UserLimit", out attributeDef))
					{
						tempValue = System.Convert.ToInt32(attributeDef.Default); 
						isFromSchema = true;
					}
				}
				
				args = new PropertyArgs(
						this,
						ArchivingSettings.UserLimitSchemaName, 
						true, 
						value,
						tempValue,
						isFromSchema 
						);
				OnChanging(this as AomObjectBase, args);

				// ALLOW the set to occur
				m_attributes[ArchivingSettings.UserLimitSchemaName] = value;

				// If this object is owned by a parent object, we need to begin a transaction  on the parent, if it is not already in one.
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
			
				try
				{
					if(txManager != null) txManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this as AomObjectBase, args);
					OnPropertyChanged(ArchivingSettings.UserLimitSchemaName);
					if(txManager != null) txManager.Commit();
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						if(txManager != null) txManager.Undo();
					}
					else
					{
						if(txManager != null) txManager.Rollback();	
					}
					throw e;
				}
			}
		}

		/// <summary>
		///  If this flag is set, files will also be archived based on the archive_less_than_amount. 
		/// </summary>
		///<remarks>
		///  If this flag is set, files will also be archived based on the archive_less_than_amount. 
		///</remarks>
		[AomXmlAttribute]
		public bool ArchiveLessThanEnabled
		{
			get
			{
				// See if the attribute is in the dictionary
				object value;
				// Same lookup order: dictionary, then schema default, then throw.
				if(m_attributes.TryGetValue(ArchiveLessThanEnabledSchemaName, out value))
				{
					return System.Convert.ToBoolean(value); 
				}

				// Not found so get it from the schema
				AomAttribute attributeDef;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanEnabled", out attributeDef))
				{
					return System.Convert.ToBoolean(attributeDef.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchiveLessThanEnabled' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

			}
			set
			{
				// This indicates that this object's property is about to change.
				// It gives a chance to the object and subscribing observers to prepare for and/or reject the change.
				PropertyArgs args = null;

				object tempValue;
				bool isFromSchema = false;
				if(!m_attributes.TryGetValue(ArchiveLessThanEnabledSchemaName, out tempValue))
				{
					// Not found so get it from the schema
					AomAttribute attributeDef;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanEnabled", out attributeDef))
					{
						tempValue = System.Convert.ToBoolean(attributeDef.Default); 
						isFromSchema = true;
					}
				}
				
				args = new PropertyArgs(
						this,
						ArchivingSettings.ArchiveLessThanEnabledSchemaName, 
						true, 
						value,
						tempValue,
						isFromSchema 
						);
				// Enabling the rule does not check ArchiveLessThanAmount. That value keeps its own
				// minimum independently.
				OnChanging(this as AomObjectBase, args);

				// ALLOW the set to occur
				m_attributes[ArchivingSettings.ArchiveLessThanEnabledSchemaName] = value;

				// If this object is owned by a parent object, we need to begin a transaction  on the parent, if it is not already in one.
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
			
				try
				{
					if(txManager != null) txManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this as AomObjectBase, args);
					OnPropertyChanged(ArchivingSettings.ArchiveLessThanEnabledSchemaName);
					if(txManager != null) txManager.Commit();
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						if(txManager != null) txManager.Undo();
					}
					else
					{
						if(txManager != null) txManager.Rollback();	
					}
					throw e;
				}
			}
		}

		///<notes>
		///ArchiveLessThanAmount is an AomSimpleType with the following ValidationRules applied.
		///   MinValueRule: The value used by this validation rule is: 1.
		///</notes>
		/// <summary>
		///  The minimum size in bytes for files that are to be archived.
		/// </summary>
		///<remarks>
		///  The minimum size in bytes for files that are to be archived.
		///</remarks>
		[AomXmlAttribute]
		public int ArchiveLessThanAmount
		{
			get
			{
				// See if the attribute is in the dictionary
				object value;
				// The getter does not apply the minimum, so a schema default below 1 would be
				// returned unchanged.
				if(m_attributes.TryGetValue(ArchiveLessThanAmountSchemaName, out value))
				{
					return System.Convert.ToInt32(value); 
				}

				// Not found so get it from the schema
				AomAttribute attributeDef;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanAmount", out attributeDef))
				{
					return System.Convert.ToInt32(attributeDef.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchiveLessThanAmount' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// The minimum here is 1, not 0. For example, 1 is accepted and 0 throws
			// AomMinValueOutOfRangeException before observers hear of it.
			set
			{
				// Validation for MinValueRule
				if (value < 1)
				{
					AomMinValueOutOfRangeException ex = new AomMinValueOutOfRangeException(this, ArchivingSettings.ArchiveLessThanAmountSchemaName, value);
					throw ex;
				}
				// This indicates that this object's property is about to change.
				// It gives a chance to the object and subscribing observers to prepare for and/or reject the change.
				PropertyArgs args = null;

				object tempValue;
				bool isFromSchema = false;
				if(!m_attributes.TryGetValue(ArchiveLessThanAmountSchemaName, out tempValue))
				{
					// Not found so get it from the schema
					AomAttribute attributeDef;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanAmount", out attributeDef))
					{
						tempValue = System.Convert.ToInt32(attributeDef.Default); 
						isFromSchema = true;
					}
				}
				
				args = new PropertyArgs(
						this,
						ArchivingSettings.ArchiveLessThanAmountSchemaName, 
						true, 
						value,
						tempValue,
						isFromSchema 
						);
				OnChanging(this as AomObjectBase, args);

				// ALLOW the set to occur
				m_attributes[ArchivingSettings.ArchiveLessThanAmountSchemaName] = value;

				// If this object is owned by a parent object, we need to begin a transaction  on the parent, if it is not already in one.
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
			
				try
				{
					if(txManager != null) txManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this as AomObjectBase, args);
					OnPropertyChanged(ArchivingSettings.ArchiveLessThanAmountSchemaName);
					if(txManager != null) txManager.Commit();
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						if(txManager != null) txManager.Undo();
					}
					else
					{
						if(txManager != null) txManager.Rollback();	
					}
					throw e;
				}
			}
		}

		/// <summary>
		///  If this flag is set, files are also archived based on access time. If the archive is full, the oldest files are removed which makes space for a new file.
		/// </summary>
		///<remarks>
		///  If this flag is set, files are also archived based on access time. If the archive is full, the oldest files are removed which makes space for a new file.
		///</remarks>
		[AomXmlAttribute]
		public bool OverwriteOldest
		{
			get
			{
				// See if the attribute is in the dictionary
				object value;
				// Same lookup order: dictionary, then schema default, then throw.
				if(m_attributes.TryGetValue(OverwriteOldestSchemaName, out value))
				{
					return System.Convert.ToBoolean(value); 
				}

				// Not found so get it from the schema
				AomAttribute attributeDef;
				if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteOldest", out attributeDef))
				{
					return System.Convert.ToBoolean(attributeDef.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.OverwriteOldest' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

			}
			set
			{
				// This indicates that this object's property is about to change.
				// It gives a chance to the object and subscribing observers to prepare for and/or reject the change.
				PropertyArgs args = null;

				object tempValue;
				bool isFromSchema = false;
				if(!m_attributes.TryGetValue(OverwriteOldestSchemaName, out tempValue))
				{
					// Not found so get it from the schema
					AomAttribute attributeDef;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteOldest", out attributeDef))
					{
						tempValue = System.Convert.ToBoolean(attributeDef.Default); 
						isFromSchema = true;
					}
				}
				
				args = new PropertyArgs(
						this,
						ArchivingSettings.OverwriteOldestSchemaName, 
						true, 
						value,
						tempValue,
						isFromSchema 
						);
				// A rejection here leaves the previous value in place.
				OnChanging(this as AomObjectBase, args);

				// ALLOW the set to occur
				m_attributes[ArchivingSettings.OverwriteOldestSchemaName] = value;

				// If this object is owned by a parent object, we need to begin a transaction  on the parent, if it is not already in one.
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
			
				try
				{
					if(txManager != null) txManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this as AomObjectBase, args);
					OnPropertyChanged(ArchivingSettings.OverwriteOldestSchemaName);
					if(txManager != null) txManager.Commit();
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						if(txManager != null) txManager.Undo();
					}
					else
					{
						if(txManager != null) txManager.Rollback();	
					}
					throw e;
				}
			}
		}

		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public ArchiveFolderCollection ArchiveFolders
		{
			// Reading this property can change the object. The first read creates a default
			// collection, stores it and subscribes to it.
			get
			{
				// See if the object is in the dictionary
				object objectCallerWantsValueOf;
				// Child objects live in m_objects, not m_attributes, so they are never converted
				// the way simple values are.
				if(m_objects.TryGetValue(ArchiveFoldersSchemaName, out objectCallerWantsValueOf))
				{
					return (ArchiveFolderCollection)objectCallerWantsValueOf; 
				}
				// Get the default if not in dictionary
				ArchiveFolderCollection newObject = ArchiveFolderCollection.ManufactureInstance();
				// If the manufacture returns null, nothing is stored and null is returned. The
				// next read tries again.
				if(newObject != null)
				{
					m_objects[ArchiveFoldersSchemaName] = newObject;

					// Subscribe to this child object for changes.
					// When a change is made to the child it will notifiy this object and this object will notify any subscribers to this object.
					SubscribeToChildObject(ArchiveFoldersSchemaName, newObject); 
				}
				return newObject;
			}
			set
			{
				// An object can only be owned by one other object at any time.
				// Objects created from templates do not have owners. Its owner is typically set to NULL.
				// Templates are used to optimise performance and ensure consistent schema.
				if (value != null && value.IsOwned == true)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				// This indicates that this object's property is about to change.
				// It gives a chance to the object and subscribing observers to prepare for and/or reject the change.
				object valueCurrent;
				bool isFromSchema = false;
				// The current value is read straight from the dictionary, not through the getter,
				// so setting the property never lazily creates a default first.
				m_objects.TryGetValue(ArchiveFoldersSchemaName, out valueCurrent);

				// isFromSchema is computed by IsObjectNull, not by the lookup result above.
				isFromSchema = IsObjectNull(ArchiveFoldersSchemaName);
				PropertyArgs args = new PropertyArgs(
					this,
					ArchivingSettings.ArchiveFoldersSchemaName, 
					true, 
					value, // The new value of this property
					valueCurrent, // The current value of this property
					isFromSchema);
				// OnChanging runs before the unsubscribe, so a rejection leaves the old child
				// subscribed and stored.
				OnChanging(this as AomObjectBase, args);

				// Unsubscribe from the previous child object (if there was one).
				if(valueCurrent != null)
				{
					// The old child is detached before being replaced, so it stops relaying
					// changes to this object.
					UnsubscribeFromChildObject(ArchiveFoldersSchemaName);
				}

				// DO the set.
				// NOTE: if value is null then we are removing the current value 
				m_objects[ArchiveFoldersSchemaName] = value;
				
				// If value is null, the only other thing to do is remove it from the dictionary.
				if(value == null)
				{
					// Removing the key, rather than keeping a null entry, makes the next get
					// manufacture and subscribe a fresh default collection.
					m_objects.Remove(ArchiveFoldersSchemaName);
				}
				
				// Subscribe to this new child object
				// Only when m_objects[ArchiveFoldersSchemaName] is set to something other than null
				if(value != null)
				{
					// Only a non-null value is subscribed. The owned check above keeps one
					// collection from being attached to two parents.
					SubscribeToChildObject(ArchiveFoldersSchemaName, value); 
				}	

				// If this object is owned by a parent object we need to begin a transaction on the parent, if it is not already in one.
				ValroTro.Aom.Transactions.Manager txManager = TransactionManager;
			
				try
				{
					// As with the simple properties, the dictionary and subscriptions are already
					// updated when the transaction begins.
					if(txManager != null) txManager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this as AomObjectBase, args);
					OnPropertyChanged(ArchivingSettings.ArchiveFoldersSchemaName);
					if(txManager != null) txManager.Commit();
				}
				catch(Exception e)
				{
					// Undo or rollback here relies on the transaction manager. This setter does
					// not restore the old child or its subscription itself.
					if(e is AomBusinessRuleViolationException)
					{
						if(txManager != null) txManager.Undo();
					}
					else
					{
						if(txManager != null) txManager.Rollback();	
					}
					throw e;
				}
			}
		}
		#endregion
	}
}
