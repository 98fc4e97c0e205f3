using System;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes ;
using ValroTro.Aom.Generic ;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace Seldavo.AM
{
	/// <summary>
	/// Provides default rules to use when files are executed or written to the disk
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.DefaultRules")]	
	public class DefaultRules : AomObject
	{
	
		#region Static variables

		/// <summary>
		/// Static Schema class, which defines this class
		/// </summary>
		static public string AomStaticSchemaClassName="AM.DefaultRules";

		/// <summary>
		/// The .NET assembly that contains the subclass.
		/// </summary>
		/// <remarks>
		/// Subclassing allows a the default behaviour of a class to be overridden.
		/// The benefit of being able to subclass an object, is that you can leave
		/// your client programs the same, but change the properties, methods, events etc. exposed by
		/// the AOM. This offers great flexibility because you can implement complex multi layered
		/// filtering systems simply by subclassing and hardcoding some of the dynamic rules that
		/// an object may have.
		/// Set this to NULL to revert to default class
		/// </remarks>
		public static Assembly SubClassAssembly = null;
		
		/// <summary>
		/// The class name of the subclass
		/// </summary>
		/// <remarks>
		/// Subclassing allows a the default behaviour of a class to be overridden.
		/// The benefit of being able to subclass an object, is that you can leave
		/// your client programs the same, but change the properties, methods, events etc. exposed by
		/// the AOM. This offers great flexibility because you can implement complex multi layered
		/// filtering systems simply by subclassing and hardcoding some of the dynamic rules that
		/// an object may have.
		/// Set this to NULL to revert to default class
		/// </remarks>
		public static string SubClassName = null;

		#endregion


		#region Constructors


		/// <summary>
		/// Instantiates the Seldavo.AM.DefaultRules object
		/// </summary>
		/// <remarks>
		/// Classes in the AOM cannot plublicly be instantiated, an inhertiting class or AOM Host Object
		/// method must be used.<br/>
		/// For class inheriters, this the constructor used to Subclass the AOM. It has protected visibility
		/// </remarks>
		protected DefaultRules()
		{
		}

		#endregion
		

		#region ManufactureInstance

		/// <summary>
		/// Makes Seldavo.AM.DefaultRules object. This method is used by the parent AOM object when instantiating a child object
		/// </summary>
		/// <remarks>
		/// Auto generated at build time
		/// </remarks>
		public static new DefaultRules ManufactureInstance()
		{
			// Stays null only if the subclass call returns something that is not a DefaultRules;
			// the check below turns that into an exception.
			DefaultRules obj=null;
	
			// The subclass path needs both the assembly and a non-empty class name; setting either
			// back to null restores the plain DefaultRules.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
			{
				// The name must resolve inside SubClassAssembly, and that type must declare its
				// own static ManufactureInstance.
				Type type = SubClassAssembly.GetType(SubClassName); 
				// A null target with InvokeMethod calls the static ManufactureInstance; the "as"
				// cast yields null when the result is not a DefaultRules.
				if ((obj = type.InvokeMember(
					"ManufactureInstance", 
					BindingFlags.InvokeMethod , 
					null, 
					null,
					null) as Seldavo.AM.DefaultRules)==null)
				{
					// This situation probably cannot happen, because
					// invoking the ".ManufactureInstance()" method
					// will throw an exception if there is a problem
				}
			}
			else
			{
				// The protected constructor is reachable here, so this is the only way the base
				// class itself gets built.
				obj = new Seldavo.AM.DefaultRules();
			}
				
			// Covers a subclass factory that returned a foreign type, so callers never receive
			// null.
			if (obj==null) 
			{
				// We only wish to instantiate Aom Object, not Aom Host Objects
				throw new AomApplicationException("ERROR: Failed to create an instance of class DefaultRules");
			} 
	
			// Initialise any default values specified in the schema
			obj.Reset();
	
			// Reset has already run, so every instance handed out starts from the schema defaults,
			// including subclass instances.
			return obj;
		}

		#endregion
	
	
		#region Properties

		/// <summary>
		/// Returns the name of the Static Schema Class associated with this class
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Must match the "AM.DefaultRules." prefix used for every static schema lookup in
				// this class.
				return "AM.DefaultRules";
			}
		}

		/// <summary>
		/// Returns the Static Schema associated with this class
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				// Defaults for every property below come from this one static definition.
				return AMSchema.Definition;
			}
		}


		/// <summary>
		/// Check that files have the TrustedOwner before allowing them to execute
		/// </summary>
		/// <remarks>
		/// Only valid if ValidateSystemProcesses is set to TRUE <br/>
		///  Is false by default.
		/// </remarks>
		[AomXmlAttribute]
		public bool TrustedOwnershipChecking
		{
			get
			{
				object ReturnType;

				// A stored value wins; the schema default is only a fallback and is never written
				// into m_attributes by the getter.
				if (m_attributes.TryGetValue(DefaultRules.TrustedOwnershipCheckingSchemaName, out ReturnType))
				{
					// Convert.ToBoolean accepts the stored object, so a value loaded as text such
					// as "True" also reads back correctly.
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					// The key is the class schema name plus the attribute's schema name; renaming
					// either constant breaks this lookup and the getter throws.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedOwnershipChecking", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						// Reached only when the static schema lacks this attribute, so an unset
						// property can never silently read as false.
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.TrustedOwnershipChecking' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.TrustedOwnershipCheckingSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// If the schema has no entry, oldValue stays null and isNull stays false, and
					// the setter continues without throwing, unlike the getter.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedOwnershipChecking", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						// isNull marks that the old value was only the schema default, not
						// something previously stored.
						isNull = true;
					}
				}

				// The literal true here is passed the same way in every setter of this class.
				PropertyArgs args = new PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.TrustedOwnershipCheckingSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					// With no transaction manager the change is applied and events fire with
					// nothing to commit, undo or roll back.
					if (mgr != null) mgr.BeginTransaction();

					// The same args object that OnChanging saw is reused, now marked as a
					// completed Set.
					args.Type = Action.Set; // Now doing a "Set" operation

					// Changed fires before PropertyChanged; handlers of either run inside the open
					// transaction.
					this.OnChanged(this, args);
					this.OnPropertyChanged(TrustedOwnershipCheckingSchemaName);
				
					// Commit runs only if both notifications complete without an exception.
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// A business rule violation undoes the uncommitted actions; any other
					// exception rolls back to the last save point, and both are rethrown.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save point
						if (mgr != null) mgr.Rollback();
					}
					// Without a transaction manager nothing is reverted, so the new value stays
					// stored even though the exception still reaches the caller.
					throw exe;
				}
			}
		}

		/// <summary>
		/// Only valid if ValidateSystemProcesses is set to TRUE<br/>
		///  False it is not specified. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlAttribute]
		public bool ChangeFileOwnershipOnOverwriteOrRename
		{
			get
			{
				object ReturnType;

				// Same lookup order as TrustedOwnershipChecking: stored value, then schema
				// default, then an exception.
				if (m_attributes.TryGetValue(DefaultRules.ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// A missing schema entry leaves oldValue null and isNull false here as well.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ChangeFileOwnershipOnOverwriteOrRenameSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.ChangeFileOwnershipOnOverwriteOrRenameSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(ChangeFileOwnershipOnOverwriteOrRenameSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Business rule violations undo; every other exception rolls back; the
					// exception is rethrown either way.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// Setting False will silently fail access to the removable media devices<br/>
		///  The default is false. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlAttribute]
		public bool LocalDrivesAccessible
		{
			get
			{
				object ReturnType;

				// Reads fall back to the schema default until a value has been set once.
				if (m_attributes.TryGetValue(DefaultRules.LocalDrivesAccessibleSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.LocalDrivesAccessible", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.LocalDrivesAccessible' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.LocalDrivesAccessibleSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// isNull is true only when the old value came from the schema default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.LocalDrivesAccessible", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, LocalDrivesAccessibleSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.LocalDrivesAccessibleSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(LocalDrivesAccessibleSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Business rule violations undo, other exceptions roll back, and the exception
					// always propagates.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// False it is not specified. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlAttribute]
		public bool IgnoreRestrictionsDuringLogon
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default; a missing schema entry throws.
				if (m_attributes.TryGetValue(DefaultRules.IgnoreRestrictionsDuringLogonSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringLogon", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.IgnoreRestrictionsDuringLogon' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.IgnoreRestrictionsDuringLogonSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// The old value for the events is the schema default when nothing was stored.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringLogon", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, IgnoreRestrictionsDuringLogonSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.IgnoreRestrictionsDuringLogonSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(IgnoreRestrictionsDuringLogonSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback for anything else, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// Setting True allow batch files with "run as administrator" to be released<br/>
		///  False it is not specified. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlAttribute]
		public bool AllowCMDForBatchFiles
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.AllowCMDForBatchFilesSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.AllowCMDForBatchFiles", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.AllowCMDForBatchFiles' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.AllowCMDForBatchFilesSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// oldValue stays null if the schema lacks this entry.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.AllowCMDForBatchFiles", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, AllowCMDForBatchFilesSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.AllowCMDForBatchFilesSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(AllowCMDForBatchFilesSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// Setting True allow ZIP files to be self extracted<br/>
		///  The default is false. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlAttribute]
		public bool ExtractSelfExtractingZIPFiles
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.ExtractSelfExtractingZIPFilesSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ExtractSelfExtractingZIPFiles", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ExtractSelfExtractingZIPFiles' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.ExtractSelfExtractingZIPFilesSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// isNull marks an old value that came from the schema default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ExtractSelfExtractingZIPFiles", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ExtractSelfExtractingZIPFilesSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.ExtractSelfExtractingZIPFilesSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(ExtractSelfExtractingZIPFilesSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// If this is enabled, certain file types will be validated regardless if application management is enabled on the agent or not<br/>
		///  Is false by default.
		/// </summary>
		/// <remarks>
		/// Verifies if starting system processes are correctly signed. It does not do any access control rules checking. <br/>
		///  This applies only to TVM/TSD files that are started by explorer.exe (when started from the explorer shell). 
		/// </remarks>
		[AomXmlAttribute]
		public bool ValidateSystemProcesses
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default; TrustedOwnershipChecking and
				// ChangeFileOwnershipOnOverwriteOrRename are documented as depending on this flag,
				// but nothing here enforces that.
				if (m_attributes.TryGetValue(DefaultRules.ValidateSystemProcessesSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateSystemProcesses", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateSystemProcesses' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.ValidateSystemProcessesSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// oldValue stays null if the schema lacks this entry.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateSystemProcesses", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ValidateSystemProcessesSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.ValidateSystemProcessesSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(ValidateSystemProcessesSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// Setting True will validate .MSI windows install packages on access<br/>
		///  False it is not specified. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlAttribute]
		public bool ValidateMSI
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.ValidateMSISchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateMSI", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateMSI' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.ValidateMSISchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// isNull marks an old value that came from the schema default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateMSI", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ValidateMSISchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.ValidateMSISchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(ValidateMSISchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// If this is enabled, certain file types will be validated regardless if application management is enabled on the agent or not<br/>
		///  False it is not specified. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlAttribute]
		public bool ValidateWSH
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.ValidateWSHSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateWSH", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateWSH' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.ValidateWSHSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// oldValue stays null if the schema lacks this entry.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateWSH", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ValidateWSHSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.ValidateWSHSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(ValidateWSHSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// If this is enabled, certain file types will be validated regardless if application management is enabled on the agent or not<br/>
		///  False it is not specified. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlAttribute]
		public bool ValidateREG
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.ValidateREGSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateREG", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateREG' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.ValidateREGSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// isNull marks an old value that came from the schema default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateREG", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ValidateREGSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.ValidateREGSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(ValidateREGSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// True is Extensions are to be used for initial file access request matching, False otherwise<br/>
		///  Is false by default.
		/// </summary>
		/// <remarks>
		/// Extensions are not a reliable method of determining the file type, because users can easily create files and assign then a custom extension. Therefore, file rules are usually created for explicit paths. Under certain conditions such as cross Operating System setups (i.e. managing Win9x zone machines), extension filtering can be useful.
		/// </remarks>
		[AomXmlAttribute]
		public bool DoExtensionFiltering
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default; FileExtensions and
				// ExtensionFilteringScope are documented as applying only when this is true, but
				// this class does not tie them together.
				if (m_attributes.TryGetValue(DefaultRules.DoExtensionFilteringSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.DoExtensionFiltering", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.DoExtensionFiltering' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.DoExtensionFilteringSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// oldValue stays null if the schema lacks this entry.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.DoExtensionFiltering", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, DoExtensionFilteringSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.DoExtensionFilteringSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(DoExtensionFilteringSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// True (False = default)
		/// </summary>
		/// <remarks>
		/// If this attribute is set to True, trusted applications will only be granted access if all AM policy rules specifically grant access 
		/// </remarks>
		[AomXmlAttribute]
		public bool TrustedAppsCheckAllDeniedRequests
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.TrustedAppsCheckAllDeniedRequestsSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.TrustedAppsCheckAllDeniedRequests' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.TrustedAppsCheckAllDeniedRequestsSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// isNull marks an old value that came from the schema default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, TrustedAppsCheckAllDeniedRequestsSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.TrustedAppsCheckAllDeniedRequestsSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(TrustedAppsCheckAllDeniedRequestsSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// Setting True will enable application access control<br/>
		///  The default is false. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlAttribute]
		public bool ApplicationAccessEnabled
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.ApplicationAccessEnabledSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ApplicationAccessEnabled", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ApplicationAccessEnabled' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.ApplicationAccessEnabledSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// oldValue stays null if the schema lacks this entry.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ApplicationAccessEnabled", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ApplicationAccessEnabledSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.ApplicationAccessEnabledSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(ApplicationAccessEnabledSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// True (False = default)
		/// </summary>
		/// <remarks>
		/// Setting this value to true enables Application Node Access Controls
		/// </remarks>
		[AomXmlAttribute]
		public bool ANACEnabled
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.ANACEnabledSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ANACEnabled", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ANACEnabled' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.ANACEnabledSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// isNull marks an old value that came from the schema default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ANACEnabled", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ANACEnabledSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.ANACEnabledSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(ANACEnabledSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// Enable or disable URM
		/// </summary>
		/// <remarks>
		/// True / False
		///  The default is false. Click Help on this property to obtain a detailed description.
		/// </remarks>
		[AomXmlAttribute]
		public bool URMEnabled
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.URMEnabledSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URMEnabled", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.URMEnabled' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.URMEnabledSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// oldValue stays null if the schema lacks this entry.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URMEnabled", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, URMEnabledSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.URMEnabledSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(URMEnabledSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// True (False = default)
		/// </summary>
		/// <remarks>
		/// Setting this to TRUE redirects uninitialized URL requests to the last executed IE browser processes.
		/// </remarks>
		[AomXmlAttribute]
		public bool URLRedirectionEnabled
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.URLRedirectionEnabledSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URLRedirectionEnabled", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.URLRedirectionEnabled' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.URLRedirectionEnabledSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// isNull marks an old value that came from the schema default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URLRedirectionEnabled", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, URLRedirectionEnabledSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.URLRedirectionEnabledSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(URLRedirectionEnabledSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		///  False it is not specified. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlAttribute]
		public bool IgnoreRestrictionsDuringActiveSetup
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.IgnoreRestrictionsDuringActiveSetupSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.IgnoreRestrictionsDuringActiveSetupSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// oldValue stays null if the schema lacks this entry.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, IgnoreRestrictionsDuringActiveSetupSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.IgnoreRestrictionsDuringActiveSetupSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(IgnoreRestrictionsDuringActiveSetupSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// True or false<br/>
		///  The default is false. Click Help on this property to obtain a detailed description.
		/// </summary>
		/// <remarks>
		/// Files on removable media will fail to execute if both ProhibitFilesOnRemovableMedia=true and 
		///  AM policy file execution rule denies access<br/>
		///  Files on removable media will not be hash computed to speed up policy rule processing.
		/// </remarks>
		[AomXmlAttribute]
		public bool ProhibitFilesOnRemovableMedia
		{
			get
			{
				object ReturnType;

				// Stored value first, then the schema default.
				if (m_attributes.TryGetValue(DefaultRules.ProhibitFilesOnRemovableMediaSchemaName, out ReturnType))
				{
					return Convert.ToBoolean(ReturnType);
				}
				else
				{
					AomAttribute attr;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ProhibitFilesOnRemovableMedia", out attr))
					{
						return Convert.ToBoolean(attr.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.DefaultRules.ProhibitFilesOnRemovableMedia' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object	oldValue;		// The old value of the property
				bool	isNull = false;	// True if the oldValue is the defualt avlue for the object

				// Get the old (current) value of the property. Basically do a Get
				if (!m_attributes.TryGetValue(DefaultRules.ProhibitFilesOnRemovableMediaSchemaName, out oldValue))
				{
					// Property hasn't been set, get default value
					AomAttribute attr;

					// isNull marks an old value that came from the schema default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ProhibitFilesOnRemovableMedia", out attr))
					{
						oldValue = Convert.ToBoolean(attr.Default);
						isNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ProhibitFilesOnRemovableMediaSchemaName, true, value, oldValue, isNull);

				// Fire changing event
				this.OnChanging(this, args);
				// Set the new value of the attribute
				m_attributes[DefaultRules.ProhibitFilesOnRemovableMediaSchemaName] = value;

				Manager mgr = this.TransactionManager;
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					args.Type = Action.Set; // Now doing a "Set" operation

					this.OnChanged(this, args);
					this.OnPropertyChanged(ProhibitFilesOnRemovableMediaSchemaName);
				
					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// When extension filtering is used, extensions are only filtered if the 
		///  request is from this component<br/>
		///  Is "FilteringDisabled" by default.
		/// </summary>
		[AomXmlEnumAttribute(Type="Integer") ]
		public FileExtensionFilteringScope ExtensionFilteringScope
		{
			get
			{
				object	value;

				// Enums are kept in m_enums, separate from the boolean attributes, under the same
				// bare schema name.
				if (m_enums.TryGetValue(DefaultRules.ExtensionFilteringScopeSchemaName, out value))
				{
					// Going through ToString and Enum.Parse accepts either a member name or a
					// numeric string, so a stored 1 and a stored enum value read back alike.
					return (FileExtensionFilteringScope)(Enum.Parse(typeof(FileExtensionFilteringScope),value.ToString()));
				}
				else
				{
					AomEnum attr;

					// Enum defaults come from the Enums table and use attr.Value, not the Default
					// used for booleans.
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.ExtensionFilteringScope", out attr))
					{
						return (FileExtensionFilteringScope)(Enum.Parse(typeof(FileExtensionFilteringScope), attr.Value.ToString()));
					}
					else
					{
						throw new ApplicationException("ERROR: The enum 'AM.DefaultRules.ExtensionFilteringScope' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// Validation runs first, so an out-of-range value raises no events and changes
				// nothing.
				if (!FileExtensionFilteringScopeHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value",
						"The 'value' parameter is invalid. It must be one of the following: " +
						FileExtensionFilteringScopeHelpers.AllowedValues);
				}
				// Otherwise assume its valid

				object	oldValue;		// They old value of the attribute
				bool	isNull = false; // True if the oldValue is the defualt value for the object

				// The return value is ignored; a missing entry leaves oldValue null, which the
				// check below relies on.
				m_enums.TryGetValue(DefaultRules.ExtensionFilteringScopeSchemaName, out oldValue);

				if (oldValue == null)
				{
					AomEnum attr;

					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.ExtensionFilteringScope", out attr))
					{
						isNull = true;
						// The default is parsed to the enum type so the events carry the same type
						// as the new value.
						oldValue = (FileExtensionFilteringScope)(Enum.Parse(typeof(FileExtensionFilteringScope), attr.Value.ToString()));
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, ExtensionFilteringScopeSchemaName, true, value, oldValue, isNull);
				
				// Fire changing event
				this.OnChanging(this, eventArgs);
				// Set the new value of the attribute
				m_enums[DefaultRules.ExtensionFilteringScopeSchemaName] = value;

				Manager mgr = this.TransactionManager;

				try
				{
					if (mgr != null) mgr.BeginTransaction() ;

					eventArgs.Type = Action.Set ; 
				
					this.OnChanged(this, eventArgs);

					this.OnPropertyChanged(DefaultRules.ExtensionFilteringScopeSchemaName);
					
					// Commit all uncommitted actions
					if (mgr != null)  mgr.Commit();
				}
				catch (Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions, but nested transactions may still exist
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// Specifies the algorithm to calculate the process signature for signature provider authentication<br/>
		///  The default is SHA512. Click Help on this property to obtain a detailed description.
		/// </summary>
		[AomXmlEnumAttribute(Type="Integer") ]
		public SignatureAlgorithm SignatureAlgorithmDefault
		{
			get
			{
				object	value;

				if (m_enums.TryGetValue(DefaultRules.SignatureAlgorithmDefaultSchemaName, out value))
				{
					// Parsing through ToString accepts either a member name or a numeric string.
					return (SignatureAlgorithm)(Enum.Parse(typeof(SignatureAlgorithm),value.ToString()));
				}
				else
				{
					AomEnum attr;

					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.SignatureAlgorithmDefault", out attr))
					{
						return (SignatureAlgorithm)(Enum.Parse(typeof(SignatureAlgorithm), attr.Value.ToString()));
					}
					else
					{
						throw new ApplicationException("ERROR: The enum 'AM.DefaultRules.SignatureAlgorithmDefault' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// An invalid value throws before any event fires or anything is stored.
				if (!SignatureAlgorithmHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value",
						"The 'value' parameter is invalid. It must be one of the following: " +
						SignatureAlgorithmHelpers.AllowedValues);
				}
				// Otherwise assume its valid

				object	oldValue;		// They old value of the attribute
				bool	isNull = false; // True if the oldValue is the defualt value for the object

				// A missing entry leaves oldValue null, which sends the code to the schema default
				// below.
				m_enums.TryGetValue(DefaultRules.SignatureAlgorithmDefaultSchemaName, out oldValue);

				if (oldValue == null)
				{
					AomEnum attr;

					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.SignatureAlgorithmDefault", out attr))
					{
						isNull = true;
						// The schema default is converted to SignatureAlgorithm so old and new
						// values share a type.
						oldValue = (SignatureAlgorithm)(Enum.Parse(typeof(SignatureAlgorithm), attr.Value.ToString()));
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, SignatureAlgorithmDefaultSchemaName, true, value, oldValue, isNull);
				
				// Fire changing event
				this.OnChanging(this, eventArgs);
				// Set the new value of the attribute
				m_enums[DefaultRules.SignatureAlgorithmDefaultSchemaName] = value;

				Manager mgr = this.TransactionManager;

				try
				{
					if (mgr != null) mgr.BeginTransaction() ;

					eventArgs.Type = Action.Set ; 
				
					this.OnChanged(this, eventArgs);

					this.OnPropertyChanged(DefaultRules.SignatureAlgorithmDefaultSchemaName);
					
					// Commit all uncommitted actions
					if (mgr != null)  mgr.Commit();
				}
				catch (Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions, but nested transactions may still exist
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}

		/// <summary>
		/// List of trusted owner accounts<br/>
		///  TVM only for ownership checking - does not apply to RVM/RSD processes<br/>
		///  TVM and TSD checks only otherwise
		/// </summary>
		/// <remarks>
		/// This is the only mechanism for determining if a file is from a trusted source <a> if TrustedOwnershipChecking is set to TRUE<br/>
		///  AM verifies not only if the file is owned by a member of this list, but also if the file has the correct permissions - in this case only owned by the user - fine grained to each underlying operating systems capabilities. If the file is still owned by the user, but is shared by multiple users, AM will perform an ownership change so that the file can no longer be overwritten by the user - changing it to extend the user access rights, or worse for the system's integrity, changing it to install a Trojan horse or malicious program to take control of the system.
		/// </remarks>
		[AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public TrustedOwnerDictionary TrustedOwners
		{
			get
			{
				// Initialise (create a new instance) of a Seldavo.AMTrustedOwnerDictionary if its null.
				object ReturnVar;
				
				// The getter never returns null while ManufactureInstance succeeds: the first read
				// creates an empty dictionary and caches it.
				if (m_objects.TryGetValue(DefaultRules.TrustedOwnersSchemaName, out ReturnVar))
				{
					return (TrustedOwnerDictionary) ReturnVar;
				}
				else
				{
					// If the factory yields null, nothing is cached and every later read tries
					// again.
					TrustedOwnerDictionary ReturnObj = TrustedOwnerDictionary.ManufactureInstance() as TrustedOwnerDictionary;
		
					if (ReturnObj != null)
					{
						m_objects[DefaultRules.TrustedOwnersSchemaName] = ReturnObj;
						// The child is subscribed as soon as it is cached, so edits made to it
						// through this getter reach this object's events.
						this.SubscribeToChildObject(DefaultRules.TrustedOwnersSchemaName,ReturnObj);
					}
					
					return ReturnObj;
				}
			}
			set
			{
				// If the object is already contained in a collection, an exception should get thrown
				// Note the object "may" be owned by THIS collection
				if ((value!=null) && (value.IsOwned))
				{
					// An object that already has an owner is refused, even when that owner is this
					// instance; reassigning the current dictionary to itself therefore throws.
					throw new AomObjectAlreadyOwnedException();
				}
				// Otherwise assume its ok to continue

				object	oldVar;		// They old value of the attribute
				bool	isNull;		// True if the oldVar is the defualt value for the object
		
				m_objects.TryGetValue(DefaultRules.TrustedOwnersSchemaName, out oldVar);
				// isNull comes from IsObjectNull rather than a schema default, because child
				// objects have no static default value.
				isNull = this.IsObjectNull(DefaultRules.TrustedOwnersSchemaName);

				PropertyArgs doArgs = new PropertyArgs(this, DefaultRules.TrustedOwnersSchemaName, true, value, oldVar, isNull);
				
				// Fire changing event
				this.OnChanging(this, doArgs);

				if (oldVar != null)
				{
					// The old child is detached before the new one is attached, so events from it
					// stop reaching this object.
					this.UnsubscribeFromChildObject(DefaultRules.TrustedOwnersSchemaName);
				}

				// Otherwise assume its ok to continue
				m_objects[DefaultRules.TrustedOwnersSchemaName] = value;					
				
				if (value ==null)
				{
					// Assigning null removes the key instead of keeping a null entry, so the next
					// get builds a fresh empty dictionary.
					m_objects.Remove(TrustedOwnersSchemaName);
				}

				if (value != null)
				{
					// Subscribing is what attaches the new dictionary to this object.
					this.SubscribeToChildObject(DefaultRules.TrustedOwnersSchemaName,value);
				}

				Manager mgr = this.TransactionManager;
				
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					doArgs.Type = Action.Set;

					this.OnChanged(this, doArgs);
					this.OnPropertyChanged(DefaultRules.TrustedOwnersSchemaName);

					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}


		/// <summary>
		/// Extensions for extension filtering
		/// </summary>
		/// <remarks>
		/// Extensions are only used where DoExtensionFiltering is set to TRUE
		/// </remarks>
		[AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public FileExtensionDictionary FileExtensions
		{
			get
			{
				// Initialise (create a new instance) of a Seldavo.AMFileExtensionDictionary if its null.
				object ReturnVar;
				
				// The first read creates and caches an empty dictionary, so callers can add
				// extensions without assigning one.
				if (m_objects.TryGetValue(DefaultRules.FileExtensionsSchemaName, out ReturnVar))
				{
					return (FileExtensionDictionary) ReturnVar;
				}
				else
				{
					// If the factory yields null, nothing is cached and null is returned.
					FileExtensionDictionary ReturnObj = FileExtensionDictionary.ManufactureInstance() as FileExtensionDictionary;
		
					if (ReturnObj != null)
					{
						m_objects[DefaultRules.FileExtensionsSchemaName] = ReturnObj;
						this.SubscribeToChildObject(DefaultRules.FileExtensionsSchemaName,ReturnObj);
					}
					
					return ReturnObj;
				}
			}
			set
			{
				// If the object is already contained in a collection, an exception should get thrown
				// Note the object "may" be owned by THIS collection
				if ((value!=null) && (value.IsOwned))
				{
					// Any dictionary that already has an owner is refused, this object included.
					throw new AomObjectAlreadyOwnedException();
				}
				// Otherwise assume its ok to continue

				object	oldVar;		// They old value of the attribute
				bool	isNull;		// True if the oldVar is the defualt value for the object
		
				m_objects.TryGetValue(DefaultRules.FileExtensionsSchemaName, out oldVar);
				// Child objects have no schema default, so IsObjectNull supplies isNull.
				isNull = this.IsObjectNull(DefaultRules.FileExtensionsSchemaName);

				PropertyArgs doArgs = new PropertyArgs(this, DefaultRules.FileExtensionsSchemaName, true, value, oldVar, isNull);
				
				// Fire changing event
				this.OnChanging(this, doArgs);

				if (oldVar != null)
				{
					// The previous dictionary is detached before the replacement is attached.
					this.UnsubscribeFromChildObject(DefaultRules.FileExtensionsSchemaName);
				}

				// Otherwise assume its ok to continue
				m_objects[DefaultRules.FileExtensionsSchemaName] = value;					
				
				if (value ==null)
				{
					// Assigning null drops the entry; the getter then supplies a new empty
					// dictionary.
					m_objects.Remove(FileExtensionsSchemaName);
				}

				if (value != null)
				{
					this.SubscribeToChildObject(DefaultRules.FileExtensionsSchemaName,value);
				}

				Manager mgr = this.TransactionManager;
				
				try
				{
					if (mgr != null) mgr.BeginTransaction();

					doArgs.Type = Action.Set;

					this.OnChanged(this, doArgs);
					this.OnPropertyChanged(DefaultRules.FileExtensionsSchemaName);

					if (mgr != null) mgr.Commit();
				}
				catch(Exception exe)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if (exe is AomBusinessRuleViolationException)
					{
						// Do an Undo of all uncommitted actions
						if (mgr != null) mgr.Undo();
					}
					else
					{
						// Its a "nasty" exception so rollback to the last save-point
						if (mgr != null) mgr.Rollback();
					}
					throw exe;
				}
			}
		}
		#endregion

		#region Attribute Schema Names

		/// <summary>
		/// The schema name of the TrustedOwnershipChecking attribute
		/// </summary>
		public const string TrustedOwnershipCheckingSchemaName="TrustedOwnershipChecking";

		/// <summary>
		/// The schema name of the ChangeFileOwnershipOnOverwriteOrRename attribute
		/// </summary>
		public const string ChangeFileOwnershipOnOverwriteOrRenameSchemaName="ChangeFileOwnershipOnOverwriteOrRename";

		/// <summary>
		/// The schema name of the LocalDrivesAccessible attribute
		/// </summary>
		public const string LocalDrivesAccessibleSchemaName="LocalDrivesAccessible";

		/// <summary>
		/// The schema name of the IgnoreRestrictionsDuringLogon attribute
		/// </summary>
		public const string IgnoreRestrictionsDuringLogonSchemaName="IgnoreRestrictionsDuringLogon";

		/// <summary>
		/// The schema name of the AllowCMDForBatchFiles attribute
		/// </summary>
		public const string AllowCMDForBatchFilesSchemaName="AllowCMDForBatchFiles";

		/// <summary>
		/// The schema name of the ExtractSelfExtractingZIPFiles attribute
		/// </summary>
		public const string ExtractSelfExtractingZIPFilesSchemaName="ExtractSelfExtractingZIPFiles";

		/// <summary>
		/// The schema name of the ValidateSystemProcesses attribute
		/// </summary>
		public const string ValidateSystemProcessesSchemaName="ValidateSystemProcesses";

		/// <summary>
		/// The schema name of the ValidateMSI attribute
		/// </summary>
		public const string ValidateMSISchemaName="ValidateMSI";

		/// <summary>
		/// The schema name of the ValidateWSH attribute
		/// </summary>
		public const string ValidateWSHSchemaName="ValidateWSH";

		/// <summary>
		/// The schema name of the ValidateREG attribute
		/// </summary>
		public const string ValidateREGSchemaName="ValidateREG";

		/// <summary>
		/// The schema name of the DoExtensionFiltering attribute
		/// </summary>
		public const string DoExtensionFilteringSchemaName="DoExtensionFiltering";

		/// <summary>
		/// The schema name of the TrustedAppsCheckAllDeniedRequests attribute
		/// </summary>
		public const string TrustedAppsCheckAllDeniedRequestsSchemaName="TrustedAppsCheckAllDeniedRequests";

		/// <summary>
		/// The schema name of the ApplicationAccessEnabled attribute
		/// </summary>
		public const string ApplicationAccessEnabledSchemaName="ApplicationAccessEnabled";

		/// <summary>
		/// The schema name of the ANACEnabled attribute
		/// </summary>
		public const string ANACEnabledSchemaName="ANACEnabled";

		/// <summary>
		/// The schema name of the URMEnabled attribute
		/// </summary>
		public const string URMEnabledSchemaName="URMEnabled";

		/// <summary>
		/// The schema name of the URLRedirectionEnabled attribute
		/// </summary>
		public const string URLRedirectionEnabledSchemaName="URLRedirectionEnabled";

		/// <summary>
		/// The schema name of the IgnoreRestrictionsDuringActiveSetup attribute
		/// </summary>
		public const string IgnoreRestrictionsDuringActiveSetupSchemaName="IgnoreRestrictionsDuringActiveSetup";

		/// <summary>
		/// The schema name of the ProhibitFilesOnRemovableMedia attribute
		/// </summary>
		public const string ProhibitFilesOnRemovableMediaSchemaName="ProhibitFilesOnRemovableMedia";
		#endregion

		#region Enum Schema Names

		/// <summary>
		/// The schema name of the ExtensionFilteringScope enum
		/// </summary>
		public const string ExtensionFilteringScopeSchemaName="ExtensionFilteringScope";

		/// <summary>
		/// The schema name of the SignatureAlgorithmDefault enum
		/// </summary>
		public const string SignatureAlgorithmDefaultSchemaName="SignatureAlgorithmDefault";

		#endregion

		#region Dynamic Object Schema Names

		/// <summary>
		/// The schema name of the TrustedOwners object
		/// </summary>
		public const string TrustedOwnersSchemaName="TrustedOwners";
		
		/// <summary>
		/// The schema name of the FileExtensions object
		/// </summary>
		public const string FileExtensionsSchemaName="FileExtensions";
		#endregion

		
		/// <summary>
		/// Returns the Aom objects XML as a string
		/// </summary>
		public override string ToString()
		{
			// ToString returns the object's XML, not a short label, so it can be long.
			return this.Xml;
		}
	}
}
