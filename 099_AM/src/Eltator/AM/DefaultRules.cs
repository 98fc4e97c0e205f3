/*
 * Holds one default rule set as a schema-backed object: sixteen boolean switches, one enum scope
 * and two child dictionaries. Each is read and written by name through the base class's
 * m_attributes, m_enums and m_objects stores. Reads use a value stored on the instance if there is
 * one, otherwise the default recorded for the same attribute in the shared static schema, and
 * throw when neither exists. Every setter follows one order: capture the old value, call
 * OnChanging, store, then call OnChanged and OnPropertyChanged, inside a transaction when a
 * manager is available. Instances come from ManufactureInstance, which may hand creation to a
 * configured sub-class and calls Reset on the result before returning it.
 */
#pragma warning disable 1591

namespace Eltator.AM
{
	
	
	/// <summary>
	/// <p>Default Configuration rule set settings for NC 9.5 &lt;b&gt;onwards&lt;/b&gt;. For NC 9.5.0426 onwards</p></summary>
	[global::System.SerializableAttribute()]
	[global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.DefaultRules")]
	public partial class DefaultRules : global::ValroTro.Aom.Generic.AomObject
	{
		
		/// <summary>
		/// Value to signify the name of this class in the static schema.</summary>
		public static string AomStaticSchemaClassName = "AM.DefaultRules";
		
		/// <summary>
		/// The Assembly that should be used when manufacturing an instance of this AomObject</summary>
		public static global::System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// The name of the sub-class (if any) that exists for this AomObject</summary>
		public static string SubClassName;
		
		/// <summary>
		/// Name in the static schema of the attribute 'TrustedOwnershipChecking'.</summary>
		public const string TrustedOwnershipCheckingSchemaName = @"TrustedOwnershipChecking";
		
		/// <summary>
		/// Name in the static schema of the attribute 'ChangeFileOwnershipOnOverwriteOrRename'.</summary>
		public const string ChangeFileOwnershipOnOverwriteOrRenameSchemaName = @"ChangeFileOwnershipOnOverwriteOrRename";
		
		/// <summary>
		/// Name in the static schema of the attribute 'LocalDrivesAccessible'.</summary>
		public const string LocalDrivesAccessibleSchemaName = @"LocalDrivesAccessible";
		
		/// <summary>
		/// Name in the static schema of the attribute 'IgnoreRestrictionsDuringLogon'.</summary>
		public const string IgnoreRestrictionsDuringLogonSchemaName = @"IgnoreRestrictionsDuringLogon";
		
		/// <summary>
		/// Name in the static schema of the attribute 'AllowCMDForBatchFiles'.</summary>
		public const string AllowCMDForBatchFilesSchemaName = @"AllowCMDForBatchFiles";
		
		/// <summary>
		/// Name in the static schema of the attribute 'ExtractSelfExtractingZIPFiles'.</summary>
		public const string ExtractSelfExtractingZIPFilesSchemaName = @"ExtractSelfExtractingZIPFiles";
		
		/// <summary>
		/// Name in the static schema of the attribute 'ValidateSystemProcesses'.</summary>
		public const string ValidateSystemProcessesSchemaName = @"ValidateSystemProcesses";
		
		/// <summary>
		/// Name in the static schema of the attribute 'ValidateMSI'.</summary>
		public const string ValidateMSISchemaName = @"ValidateMSI";
		
		/// <summary>
		/// Name in the static schema of the attribute 'ValidateWSH'.</summary>
		public const string ValidateWSHSchemaName = @"ValidateWSH";
		
		/// <summary>
		/// Name in the static schema of the attribute 'ValidateREG'.</summary>
		public const string ValidateREGSchemaName = @"ValidateREG";
		
		/// <summary>
		/// Name in the static schema of the attribute 'DoExtensionFiltering'.</summary>
		public const string DoExtensionFilteringSchemaName = @"DoExtensionFiltering";
		
		/// <summary>
		/// Name in the static schema of the attribute 'TrustedAppsCheckAllDeniedRequests'.</summary>
		public const string TrustedAppsCheckAllDeniedRequestsSchemaName = @"TrustedAppsCheckAllDeniedRequests";
		
		/// <summary>
		/// Name in the static schema of the attribute 'ApplicationAccessEnabled'.</summary>
		public const string ApplicationAccessEnabledSchemaName = @"ApplicationAccessEnabled";
		
		/// <summary>
		/// Name in the static schema of the attribute 'ANACEnabled'.</summary>
		public const string ANACEnabledSchemaName = @"ANACEnabled";
		
		/// <summary>
		/// Name in the static schema of the attribute 'URMEnabled'.</summary>
		public const string URMEnabledSchemaName = @"URMEnabled";
		
		/// <summary>
		/// Name in the static schema of the attribute 'IgnoreRestrictionsDuringActiveSetup'.</summary>
		public const string IgnoreRestrictionsDuringActiveSetupSchemaName = @"IgnoreRestrictionsDuringActiveSetup";
		
		/// <summary>
		/// Name in the static schema of the attribute 'ExtensionFilteringScope'.</summary>
		public const string ExtensionFilteringScopeSchemaName = @"ExtensionFilteringScope";
		
		/// <summary>
		/// Name in the static schema of the attribute 'TrustedOwners'.</summary>
		public const string TrustedOwnersSchemaName = @"TrustedOwners";
		
		/// <summary>
		/// Name in the static schema of the attribute 'FileExtensions'.</summary>
		public const string FileExtensionsSchemaName = @"FileExtensions";
		
		/// <summary>
		/// Should never be instantiated by a human, instead should always be created via the ManufactureInstance class method, either by the system or by a derived instance.</summary>
		protected DefaultRules()
		{
		}
		
		/// <summary>
		/// Manufature an instance of the correct AomObject sub-class. (according to the output schema required).</summary>
		/// <returns>
		/// Returns an instance of a valid AomObject class.</returns>
		public static DefaultRules ManufactureInstance()
		{
			// Starts as null so that one null check after the branch covers both paths, including
			// a sub-class factory that returns null or returns an object of another type.
			DefaultRules newInstance = null;
			// Delegation needs all three conditions. With SubClassAssembly set but SubClassName
			// null or empty, the plain constructor is used instead. Both values are static, so
			// setting them changes what every later call in the process produces, not just calls
			// from one caller.
			if ((((SubClassAssembly != null) 
						&& (SubClassName != null)) 
						&& (SubClassName.Length > 0)))
			{
				// Looks the type up by name in the configured assembly, so the name must be one
				// Assembly.GetType can resolve there, including its namespace.
				global::System.Type speedyTypeObject = SubClassAssembly.GetType(SubClassName);
				// Calls a static method named ManufactureInstance on that type through reflection,
				// with no target object and no arguments. The as cast turns any result that is not
				// a DefaultRules into null, which the check below then reports.
				newInstance = (speedyTypeObject.InvokeMember("ManufactureInstance", (global::System.Reflection.BindingFlags)(global::System.Reflection.BindingFlags.InvokeMethod), null, null, null) as DefaultRules);
			}
			else
			{
				// This call compiles here only because the constructor is protected and this is
				// the declaring class; outside code has to come through this factory.
				newInstance = new DefaultRules();
			}
			// Example: if the sub-class factory returns some unrelated object, the cast yields
			// null and this throws AomApplicationException rather than handing null to the caller.
			if ((newInstance == null))
			{
				throw new global::ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class DefaultRules");
			}
			// Reset runs on every instance handed out, including one built by a sub-class factory,
			// so callers get an object in the state Reset sets up.
			newInstance.Reset();
			return newInstance;
		}
		
		/// <summary>
		/// Get the schema class name on this instance.</summary>
		[global::System.ComponentModel.CategoryAttribute(@"Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Returns the literal name, not the public static AomStaticSchemaClassName field,
				// so reassigning that field does not change what this property reports.
				return "AM.DefaultRules";
			}
		}
		
		/// <summary>
		/// Get the AOM schema definition for this instance.</summary>
		[global::System.ComponentModel.CategoryAttribute(@"Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// All instances share the one schema definition held by Eltator.AMSchema; the
				// attribute and enum lookups in the accessors below read from its Static part.
				return Eltator.AMSchema.Definition;
			}
		}
		
		/// <summary>
		/// <p>The Trusted Ownership Checking feature will only trust executing files if they are owned by a trusted account (user). This prevents a hacker being able to modify or copy a file too open security holes.</p>
		/// <p>Note: The owner of the actual folder is immaterial.</p>
		/// <p>For available file owner schemas see the Trusted Owners.</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool TrustedOwnershipChecking
		{
			// Reads in two tiers: a value stored on this instance wins, otherwise the static
			// schema default is used. Nothing is written back on a read, so an unset attribute
			// goes on reflecting whatever the schema default is.
			get
			{
				object attributeValue;
				// m_attributes is keyed by the short name held in
				// TrustedOwnershipCheckingSchemaName, not by the qualified AM.DefaultRules name
				// used for the static schema lookup below.
				if (this.m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out attributeValue))
				{
					// Convert.ToBoolean accepts a stored bool, a number, where any non-zero value
					// is true, or the strings true or false in any case. A stored null yields
					// false, and any other string throws FormatException.
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				// The static schema is keyed by class name plus attribute name, so this key has to
				// change together with the class name or the attribute constant if either is
				// renamed.
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedOwnershipChecking", out staticAttribute))
				{
					// The schema default is held as an object, so it goes through the same
					// Convert.ToBoolean rules as a stored value.
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					// Reached only when the instance holds no value and the static schema lacks
					// this attribute; there is no hard-coded fallback value.
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.TrustedOwnershipChecking\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// TryGetValue overwrites oldValue with the stored value, or with null when the key
				// is missing.
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				// The schema is consulted only when nothing is stored. Example: an unset attribute
				// with a schema default of true gives oldValue true and isOldValueDefault true. An
				// attribute stored as false gives oldValue false and isOldValueDefault false, even
				// if false is also the default.
				if (((this.m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedOwnershipChecking", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				// The args carry both the new and the old value so that handlers can compare them.
				// Apart from the Type change below, this setter adds no further state to them.
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldValue, isOldValueDefault);
				// OnChanging runs before anything is stored. If it throws, the stored value is
				// unchanged, no transaction has begun, and the exception reaches the caller
				// without passing through the catch below.
				this.OnChanging(this, argsChanging);
				// The indexer adds or replaces the entry. No equality check is made, so setting
				// the current value again still stores it and still raises every notification
				// below.
				this.m_attributes[TrustedOwnershipCheckingSchemaName] = value;
				// A null manager is allowed. Every manager call below is guarded, and with no
				// manager the change is kept without any transaction around it.
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						// The transaction opens only after the value is stored, so it wraps the
						// change notifications and not the store itself.
						transMan.BeginTransaction();
					}
					// The same args object is reused and retagged as a changed event, so OnChanged
					// receives the same new and old values that OnChanging received.
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					// The short schema name is passed, and it matches this property's name.
					this.OnPropertyChanged(TrustedOwnershipCheckingSchemaName);
					if ((transMan != null))
					{
						// Commit is reached only if both notifications returned without throwing.
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					// Failures are split in two: a business rule violation leads to Undo, and any
					// other exception leads to Rollback. What each one restores is decided by the
					// transaction manager.
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					// Rethrows after the undo or rollback, so the caller always sees the failure.
					// With no manager nothing is reversed here, and the new value stays stored.
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p>The owner of any existing file that the application overwrites or renames will be changed to TrustedInstaller.</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool ChangeFileOwnershipOnOverwriteOrRename
		{
			// Same lookup order as TrustedOwnershipChecking. The schema key
			// AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename must stay in step with the
			// ChangeFileOwnershipOnOverwriteOrRenameSchemaName constant used for the instance
			// store.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					// Thrown on every read while the attribute is neither stored nor present in
					// the static schema, so one missing schema entry makes this getter unusable
					// until a value is set.
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			// No validation is done, so any bool is accepted. The old value is captured only so
			// the notifications can report it.
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out staticAttribute)))
				{
					// A schema default is converted to bool here, so the args report the type the
					// getter would return. A stored old value is passed on exactly as it was
					// stored, without conversion.
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, ChangeFileOwnershipOnOverwriteOrRenameSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				this.m_attributes[ChangeFileOwnershipOnOverwriteOrRenameSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(ChangeFileOwnershipOnOverwriteOrRenameSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p>Drives such as USB are treated as remote drives by default for security reasons. Select this if you want the local drives treated as normal.</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool LocalDrivesAccessible
		{
			// Example: with nothing stored and a schema default of false, this returns false. Once
			// the setter stores true, the stored true is returned and the default is no longer
			// read.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(LocalDrivesAccessibleSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.LocalDrivesAccessible", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.LocalDrivesAccessible\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				// When the key is absent and the schema also lacks the attribute, oldValue stays
				// null and isOldValueDefault stays false, yet the set still goes ahead; only the
				// getter throws in that case.
				if (((this.m_attributes.TryGetValue(LocalDrivesAccessibleSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.LocalDrivesAccessible", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, LocalDrivesAccessibleSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// From here on, the instance value overrides the schema default. Nothing in this
				// setter removes the entry again, so later schema default changes no longer affect
				// this instance.
				this.m_attributes[LocalDrivesAccessibleSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(LocalDrivesAccessibleSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p>Prevents a normal user from becoming infected by a malicious attack inserted as part of their login by disabling applications and actions at that time.</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool IgnoreRestrictionsDuringLogon
		{
			// The per-instance value is read before the shared default, so two instances can hold
			// different values while other attributes on both stay on the default.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(IgnoreRestrictionsDuringLogonSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringLogon", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.IgnoreRestrictionsDuringLogon\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(IgnoreRestrictionsDuringLogonSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringLogon", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, IgnoreRestrictionsDuringLogonSchemaName, true, value, oldValue, isOldValueDefault);
				// An exception from OnChanging escapes before the try block, so neither Undo nor
				// Rollback is called for it; only failures after the store are handled by the
				// catch.
				this.OnChanging(this, argsChanging);
				this.m_attributes[IgnoreRestrictionsDuringLogonSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(IgnoreRestrictionsDuringLogonSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p>Allow CMD to be used to run any Batch (.bat) file. (Uses the same setting as Extract Self Extracting ZIP Files.).</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool AllowCMDForBatchFiles
		{
			// Although the summary ties this to ExtractSelfExtractingZIPFiles, the code keeps the
			// two under separate keys, so setting one does not change what the other returns.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(AllowCMDForBatchFilesSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.AllowCMDForBatchFiles", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.AllowCMDForBatchFiles\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(AllowCMDForBatchFilesSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.AllowCMDForBatchFiles", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, AllowCMDForBatchFilesSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// Writes only this key; ExtractSelfExtractingZIPFiles keeps its own stored value
				// or its own schema default.
				this.m_attributes[AllowCMDForBatchFilesSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(AllowCMDForBatchFilesSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p>Allows Self Extracting ZIP files (.exe?) to be used. (Uses the same setting as Allow CMD Batch files.).</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool ExtractSelfExtractingZIPFiles
		{
			// Reads its own key in m_attributes and its own entry in the schema, independent of
			// AllowCMDForBatchFiles.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(ExtractSelfExtractingZIPFilesSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ExtractSelfExtractingZIPFiles", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.ExtractSelfExtractingZIPFiles\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(ExtractSelfExtractingZIPFilesSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ExtractSelfExtractingZIPFiles", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, ExtractSelfExtractingZIPFilesSchemaName, true, value, oldValue, isOldValueDefault);
				// The changing notification is sent while the old value is still in m_attributes,
				// so anything that reads this property during OnChanging sees the previous value.
				this.OnChanging(this, argsChanging);
				this.m_attributes[ExtractSelfExtractingZIPFilesSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					// Only after OnChanged has run is OnPropertyChanged called, so a failure in
					// OnChanged skips it and goes straight to the catch.
					this.OnPropertyChanged(ExtractSelfExtractingZIPFilesSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p>Subject to Trusted Ownership Checking specified above</p>
		/// <p><b>Recommended</b>: On</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool ValidateSystemProcesses
		{
			// This accessor has no link to TrustedOwnershipChecking; the value is read from its
			// own key whatever that setting holds.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(ValidateSystemProcessesSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateSystemProcesses", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.ValidateSystemProcesses\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(ValidateSystemProcessesSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateSystemProcesses", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, ValidateSystemProcessesSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// Example: if the schema default were true and nothing were stored, setting false
				// would send args with new false, old true and isOldValueDefault true, and then
				// store false.
				this.m_attributes[ValidateSystemProcessesSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(ValidateSystemProcessesSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p><b>Trusting Installers/Uninstallers</b> - Subject to Trusted Ownership Checking specified above</p>
		/// <p><b>Browser Plug-ins</b> - Subject to Trusted Ownership Checking specified above</p>
		/// <p><b>Recommended</b>: On</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool ValidateMSI
		{
			// Returns a plain bool, so callers cannot tell a stored value from a schema default;
			// only the setter's isOldValueDefault flag tells them apart.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(ValidateMSISchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateMSI", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.ValidateMSI\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(ValidateMSISchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateMSI", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, ValidateMSISchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				this.m_attributes[ValidateMSISchemaName] = value;
				// TransactionManager is read once and the same reference is used for begin,
				// commit, undo and rollback, even if the property changes during the
				// notifications.
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(ValidateMSISchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p>Subject to Trusted Ownership Checking specified above</p>
		/// <p><b>Recommended</b>: Off</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool ValidateWSH
		{
			// Stored value first, then the schema default under AM.DefaultRules.ValidateWSH, then
			// an ApplicationException when neither exists.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(ValidateWSHSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateWSH", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.ValidateWSH\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(ValidateWSHSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateWSH", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, ValidateWSHSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// Storing a value equal to the schema default still creates an entry, so from then
				// on the getter takes the stored branch instead of the schema branch.
				this.m_attributes[ValidateWSHSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(ValidateWSHSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					// A business rule violation raised by OnChanged or OnPropertyChanged is
					// answered with Undo rather than Rollback.
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p>Subject to Trusted Ownership Checking specified above</p>
		/// <p><b>Recommended</b>: On</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool ValidateREG
		{
			// Reads independently of the other Validate switches; each has its own stored entry
			// and its own schema default.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(ValidateREGSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateREG", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.ValidateREG\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(ValidateREGSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateREG", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, ValidateREGSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// The value is in the dictionary before any transaction exists, so any reversal
				// after a failure depends on what the manager records and restores.
				this.m_attributes[ValidateREGSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(ValidateREGSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p>Block applications that have blocked file extensions. See the File Extensions section below to block the DLL file extension.</p>
		/// <p><b>Recommended</b>: On</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool DoExtensionFiltering
		{
			// Only the on or off switch. The scope it applies to comes from
			// ExtensionFilteringScope and the extensions from FileExtensions, and nothing here
			// checks that the three agree.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(DoExtensionFilteringSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.DoExtensionFiltering", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.DoExtensionFiltering\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(DoExtensionFilteringSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.DoExtensionFiltering", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, DoExtensionFilteringSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// Turning this off leaves ExtensionFilteringScope and FileExtensions unchanged;
				// they keep their values for when it is turned on again.
				this.m_attributes[DoExtensionFilteringSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(DoExtensionFilteringSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p>If the Trusted Apps list contains more than 128 applications, this feature will log all the denials made by Application Control until a trusted application is identified. Switch this feature off to improve performance on your client machine after you have finished identifying trusted applications.</p>
		/// <p><b>Recommended</b>: On</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool TrustedAppsCheckAllDeniedRequests
		{
			// The 128-application condition in the summary is not checked here; the getter returns
			// the stored or default flag as it is.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(TrustedAppsCheckAllDeniedRequestsSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.TrustedAppsCheckAllDeniedRequests\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(TrustedAppsCheckAllDeniedRequestsSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, TrustedAppsCheckAllDeniedRequestsSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// Any bool is stored as given; no count of trusted applications is consulted when
				// setting it.
				this.m_attributes[TrustedAppsCheckAllDeniedRequestsSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(TrustedAppsCheckAllDeniedRequestsSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <b>Recommended</b>: If unchecked, you will not be able to configure Select Your Applications policies.</summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool ApplicationAccessEnabled
		{
			// Returns only this flag. Clearing it does not clear or hide any other value held by
			// this object.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(ApplicationAccessEnabledSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ApplicationAccessEnabled", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.ApplicationAccessEnabled\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(ApplicationAccessEnabledSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ApplicationAccessEnabled", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, ApplicationAccessEnabledSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// The other policy flags are stored under their own keys and are not touched by
				// this write.
				this.m_attributes[ApplicationAccessEnabledSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(ApplicationAccessEnabledSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <b>Recommended</b>: If unchecked, you will not be able to configure Select Your ActiveX policies.</summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool ANACEnabled
		{
			// Same two-tier read under the ANACEnabled key, with the AM.DefaultRules.ANACEnabled
			// schema entry as fallback.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(ANACEnabledSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ANACEnabled", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.ANACEnabled\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(ANACEnabledSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ANACEnabled", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, ANACEnabledSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				this.m_attributes[ANACEnabledSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(ANACEnabledSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <b>Recommended</b>: If unchecked, you will not be able to configure Folder Redirection policies.</summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool URMEnabled
		{
			// Same two-tier read under the URMEnabled key, with the AM.DefaultRules.URMEnabled
			// schema entry as fallback.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(URMEnabledSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URMEnabled", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.URMEnabled\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(URMEnabledSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URMEnabled", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, URMEnabledSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				this.m_attributes[URMEnabledSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(URMEnabledSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// <p><b>Logon Task Restrictions during Active Setup</b> - Block logon actions during Active Setup.</p>
		/// <p>Note: Policy settings in AppRules always apply to logon actions.</p>
		/// <p><b>Recommended</b>: On</p></summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public bool IgnoreRestrictionsDuringActiveSetup
		{
			// Kept separate from IgnoreRestrictionsDuringLogon; each reads its own stored value
			// and its own default.
			get
			{
				object attributeValue;
				if (this.m_attributes.TryGetValue(IgnoreRestrictionsDuringActiveSetupSchemaName, out attributeValue))
				{
					return global::System.Convert.ToBoolean(attributeValue);
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup", out staticAttribute))
				{
					return global::System.Convert.ToBoolean(staticAttribute.Default);
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The attribute \'AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (((this.m_attributes.TryGetValue(IgnoreRestrictionsDuringActiveSetupSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup", out staticAttribute)))
				{
					oldValue = global::System.Convert.ToBoolean(staticAttribute.Default);
					isOldValueDefault = true;
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, IgnoreRestrictionsDuringActiveSetupSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// Written under its own key, so IgnoreRestrictionsDuringLogon keeps its own value.
				this.m_attributes[IgnoreRestrictionsDuringActiveSetupSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(IgnoreRestrictionsDuringActiveSetupSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// Value for the Extension Filtering Scope enum attribute.</summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute(Type="Integer")]
		public FileExtensionFilteringScope ExtensionFilteringScope
		{
			// Reads from m_enums rather than m_attributes, and takes its default from the schema's
			// Static.Enums table, not from Static.Attributes.
			get
			{
				object attributeValue;
				if (this.m_enums.TryGetValue(ExtensionFilteringScopeSchemaName, out attributeValue))
				{
					// The stored object is turned into text and parsed back, so it can be a
					// FileExtensionFilteringScope value or its name or number as text. Example: a
					// stored enum member prints as its name, which Enum.Parse maps back to the
					// same member, while text that is neither a member name nor a number makes
					// Enum.Parse throw ArgumentException.
					return ((FileExtensionFilteringScope)(global::System.Enum.Parse(typeof(FileExtensionFilteringScope), attributeValue.ToString())));
				}
				global::ValroTro.Aom.Schema.Structures.AomEnum staticEnum;
				if (global::Eltator.AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.ExtensionFilteringScope", out staticEnum))
				{
					// staticEnum.Value is boxed, printed and parsed the same way, so the schema
					// may hold the default as either a name or a number.
					return ((FileExtensionFilteringScope)(global::System.Enum.Parse(typeof(FileExtensionFilteringScope), ((object)(staticEnum.Value)).ToString())));
				}
				else
				{
					throw new global::System.ApplicationException("ERROR: The enum \'AM.DefaultRules.ExtensionFilteringScope\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// Validation comes before any lookup or notification, so a value that fails
				// IsValid raises ArgumentOutOfRangeException, with the allowed values in the
				// message, and leaves everything unchanged.
				if ((FileExtensionFilteringScopeHelpers.IsValid(value) == false))
				{
					throw new global::System.ArgumentOutOfRangeException("value", ("The \'value\' parameter is invalid. It must be one of the following: " + FileExtensionFilteringScopeHelpers.AllowedValues));
				}
				object oldValue = null;
				bool isOldValueDefault = false;
				global::ValroTro.Aom.Schema.Structures.AomEnum staticEnum;
				if (((this.m_enums.TryGetValue(ExtensionFilteringScopeSchemaName, out oldValue) 
							== false) 
							&& global::Eltator.AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.ExtensionFilteringScope", out staticEnum)))
				{
					isOldValueDefault = true;
					// The old default is parsed into the enum type, so handlers receive the same
					// type the getter returns.
					oldValue = ((FileExtensionFilteringScope)(global::System.Enum.Parse(typeof(FileExtensionFilteringScope), ((object)(staticEnum.Value)).ToString())));
				}
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, ExtensionFilteringScopeSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// The enum value itself is stored, not its number; the getter's ToString and Parse
				// round trip reads it back as the same member.
				this.m_enums[ExtensionFilteringScopeSchemaName] = value;
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(ExtensionFilteringScopeSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// Value for the Trusted Owners static dictionary attribute in AopStudio. This can contain one or more TrustedOwner instances.</summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public TrustedOwnerDictionary TrustedOwners
		{
			// Creates the child on demand: the first read of an unset value manufactures a
			// dictionary, stores it and subscribes to it. A read can therefore change the object's
			// stored state.
			get
			{
				object existingObject;
				if (this.m_objects.TryGetValue(TrustedOwnersSchemaName, out existingObject))
				{
					return ((TrustedOwnerDictionary)(existingObject));
				}
				// This creation involves no OnChanging, OnChanged or transaction, unlike the
				// setter, so handlers are not told when the child first appears.
				TrustedOwnerDictionary newAomObject = TrustedOwnerDictionary.ManufactureInstance();
				// Only a non-null result is stored and subscribed; a null is returned to the
				// caller without touching m_objects.
				if ((newAomObject != null))
				{
					this.m_objects[TrustedOwnersSchemaName] = newAomObject;
					this.SubscribeToChildObject(TrustedOwnersSchemaName, newAomObject);
				}
				return newAomObject;
			}
			set
			{
				// A dictionary that reports IsOwned is refused before anything else happens, so
				// one child cannot be attached under a second parent. Null passes this check.
				if (((value != null) 
							&& value.IsOwned))
				{
					throw new global::ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object oldValue = null;
				bool isOldValueDefault = false;
				this.m_objects.TryGetValue(TrustedOwnersSchemaName, out oldValue);
				// The default flag comes from IsObjectNull rather than from a schema lookup, since
				// child objects have no static default here.
				isOldValueDefault = this.IsObjectNull(TrustedOwnersSchemaName);
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, TrustedOwnersSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// The old child is unsubscribed before the new one is stored, so this parent stops
				// receiving its notifications.
				if ((oldValue != null))
				{
					this.UnsubscribeFromChildObject(TrustedOwnersSchemaName);
				}
				// On null the entry is stored and then removed, leaving no key at all. Example:
				// set TrustedOwners to null and read it back, and the getter manufactures and
				// subscribes a fresh TrustedOwnerDictionary instead of returning null.
				this.m_objects[TrustedOwnersSchemaName] = value;
				if ((value == null))
				{
					this.m_objects.Remove(TrustedOwnersSchemaName);
				}
				if ((value != null))
				{
					// Subscription happens before the transaction begins, so the new child is
					// already attached when OnChanged runs.
					this.SubscribeToChildObject(TrustedOwnersSchemaName, value);
				}
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(TrustedOwnersSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// Value for the File Extensions static dictionary attribute in AopStudio. This can contain one or more FileExtension instances.</summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public FileExtensionDictionary FileExtensions
		{
			// Same on-demand creation as TrustedOwners, under the FileExtensions key and with
			// FileExtensionDictionary as the child type.
			get
			{
				object existingObject;
				if (this.m_objects.TryGetValue(FileExtensionsSchemaName, out existingObject))
				{
					return ((FileExtensionDictionary)(existingObject));
				}
				FileExtensionDictionary newAomObject = FileExtensionDictionary.ManufactureInstance();
				if ((newAomObject != null))
				{
					this.m_objects[FileExtensionsSchemaName] = newAomObject;
					this.SubscribeToChildObject(FileExtensionsSchemaName, newAomObject);
				}
				return newAomObject;
			}
			set
			{
				// An owned dictionary is refused here too, before any old value is read or any
				// notification is sent.
				if (((value != null) 
							&& value.IsOwned))
				{
					throw new global::ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object oldValue = null;
				bool isOldValueDefault = false;
				this.m_objects.TryGetValue(FileExtensionsSchemaName, out oldValue);
				isOldValueDefault = this.IsObjectNull(FileExtensionsSchemaName);
				global::ValroTro.Aom.Events.PropertyArgs argsChanging = new global::ValroTro.Aom.Events.PropertyArgs(this, FileExtensionsSchemaName, true, value, oldValue, isOldValueDefault);
				this.OnChanging(this, argsChanging);
				// Nothing is unsubscribed when no child was stored before, such as on the first
				// assignment.
				if ((oldValue != null))
				{
					this.UnsubscribeFromChildObject(FileExtensionsSchemaName);
				}
				// As with TrustedOwners, assigning null leaves no entry, so the next read creates
				// a new empty FileExtensionDictionary.
				this.m_objects[FileExtensionsSchemaName] = value;
				if ((value == null))
				{
					this.m_objects.Remove(FileExtensionsSchemaName);
				}
				if ((value != null))
				{
					this.SubscribeToChildObject(FileExtensionsSchemaName, value);
				}
				global::ValroTro.Aom.Transactions.Manager transMan = this.TransactionManager;
				try
				{
					if ((transMan != null))
					{
						transMan.BeginTransaction();
					}
					argsChanging.Type = global::ValroTro.Aom.Events.Action.AttributeChangedEvent;
					this.OnChanged(this, argsChanging);
					this.OnPropertyChanged(FileExtensionsSchemaName);
					if ((transMan != null))
					{
						transMan.Commit();
					}
				}
				catch (global::System.Exception setException)
				{
					if ((setException is global::ValroTro.Aom.AomBusinessRuleViolationException))
					{
						if ((transMan != null))
						{
							transMan.Undo();
						}
					}
					else
					{
						if ((transMan != null))
						{
							transMan.Rollback();
						}
					}
					throw setException;
				}
			}
		}
		
		/// <summary>
		/// Returns the inherited Xml property in place of the default type name, so printing an
		/// instance shows that text.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}
	}
}
#pragma warning restore 1591
