/*
 * Holds a group of archiving options as one schema-backed AOM object. Eight simple values live in
 * the inherited m_attributes dictionary and one child collection lives in m_objects, each keyed by
 * the schema-name constants. Getters read the stored value first, then fall back to the attribute
 * default in AMSchema.Definition.Static, and throw when the schema has no such entry. Setters
 * follow one fixed order: an optional range check, OnChanging with the old or implied default
 * value, the store, then OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager exists, with undo or rollback before rethrowing on failure.
 * ManufactureInstance is the creation path, since the constructor is protected, and it can hand
 * creation to a subclass found by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;

namespace Seldavo.AM
{
	/// <summary>
	/// Provides settings in relation to data archiving.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ArchivingSettings")]
	public class ArchivingSettings : AomObject
	{
		/// <summary>
		/// Static, so one value serves every instance in the process. ManufactureInstance uses it
		/// only together with a non-empty SubClassName, and looks the subclass type up inside this
		/// assembly.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;      // A reference to the applications subclass in which we can override and override methods.
		/// <summary>
		/// Full type name looked up in SubClassAssembly; null or empty makes ManufactureInstance
		/// build a plain ArchivingSettings instead. The named type must expose its own
		/// ManufactureInstance returning an ArchivingSettings, or creation fails.
		/// </summary>
		public static string SubClassName;              // The name of the applications subclass in which we can override and override methods.

		/// <summary>
		/// Holds the same text that the AomSchemaClassName property returns as a literal, so
		/// changing one does not change the other. It is public and not readonly, so any code can
		/// reassign it.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ArchivingSettings";

        /// <summary>
        /// A constant which represents the name of the ArchivingEnabled attribute within the data store schema.
        /// </summary>
        public const string ArchivingEnabledSchemaName="ArchivingEnabled";
        /// <summary>
        /// A constant which represents the name of the NoAdminOwnedFiles attribute within the data store schema.
        /// </summary>
        public const string NoAdminOwnedFilesSchemaName="NoAdminOwnedFiles";
        /// <summary>
        /// A constant which represents the name of the OverwriteExistingFiles attribute within the data store schema.
        /// </summary>
        public const string OverwriteExistingFilesSchemaName="OverwriteExistingFiles";
        /// <summary>
        /// A constant which represents the name of the AnonymousEnabled attribute within the data store schema.
        /// </summary>
        public const string AnonymousEnabledSchemaName="AnonymousEnabled";
        /// <summary>
        /// A constant which represents the name of the TotalLimit attribute within the data store schema.
        /// </summary>
        public const string TotalLimitSchemaName="TotalLimit";
        /// <summary>
        /// A constant which represents the name of the UserLimit attribute within the data store schema.
        /// </summary>
        public const string UserLimitSchemaName="UserLimit";
        /// <summary>
        /// A constant which represents the name of the ArchiveLessThanEnabled attribute within the data store schema.
        /// </summary>
        public const string ArchiveLessThanEnabledSchemaName="ArchiveLessThanEnabled";
        /// <summary>
        /// A constant which represents the name of the ArchiveLessThanAmount attribute within the data store schema.
        /// </summary>
        public const string ArchiveLessThanAmountSchemaName="ArchiveLessThanAmount";
        /// <summary>
        /// A constant which represents the name of the OverwriteOldest attribute within the data store schema.
        /// </summary>
        public const string OverwriteOldestSchemaName="OverwriteOldest";
        /// <summary>
        /// A constant which represents the name of the ArchiveFolders object within the data store schema.
        /// </summary>
        public const string ArchiveFoldersSchemaName="ArchiveFolders";
        /// <summary>
        /// Constructor for the class.
        /// </summary>
		protected ArchivingSettings() : base()
		{
		}

		/// <summary>
		/// Creates an instance of the object which has the name '<c>ArchivingSettings</c>' within the AM managed object format schema '<c>Seldavo.AMSchema.Definition.Static</c>'.
		/// </summary>
		/// <returns>An instance of '<c>ArchivingSettings</c>' which can be owned by an AOM object.</returns>
		public static new ArchivingSettings ManufactureInstance()
		{
			// Starts null so that the single check after both branches also covers a subclass
			// factory that returns nothing usable.
			ArchivingSettings result = null;

			// All three conditions must hold to take the subclass path; for example, a set
			// assembly with an empty name falls through to the plain constructor.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The type is resolved by name from the configured assembly on every call; nothing
				// is cached between calls.
				Type type = SubClassAssembly.GetType(SubClassName);

				// Calls the subclass's ManufactureInstance by name with no target object and no
				// arguments; the "as" cast turns a result of any other type into null, which the
				// check below reports.
				result = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ArchivingSettings;
			}
			else
			{
				// Reached whenever no subclass is configured; the protected constructor is
				// callable here because this is the declaring class.
				result = new ArchivingSettings();
			}

			// Catches both a null return and a wrong-typed return from the subclass factory, so
			// callers never get null back from this method.
			if(result == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ArchivingSettings");
			}

			// Reset runs on every result, including one already built by a subclass factory, so it
			// is applied whichever factory supplied the object.
			result.Reset();
			return result;
		}

		#region Properties & Methods

		/// <summary>
		/// The fully qualified class name of the AOM schema to which this object belongs.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get
			{
				return "AM.ArchivingSettings";
			}
		}

		/// <summary>
		/// The schema which this object conforms to.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get
			{
				// Returns the shared AMSchema.Definition; the property getters and setters below
				// read their defaults from its Static part.
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// Reflects the attribute named ArchivingEnabled from the schema definition entitled 'AM.ArchivingSettings.ArchivingEnabled'
		/// </summary>
        [AomXmlAttribute]
		public bool ArchivingEnabled
		{
			get
			{
				object attributevalue;

                // A stored value wins over the schema default, even one stored as false.
                // Convert.ToBoolean accepts the bool written by the setter and also convertible
                // forms such as the string "True", and throws on anything it cannot convert.
                if (m_attributes.TryGetValue(ArchivingEnabledSchemaName, out attributevalue))
				{
					return (System.Convert.ToBoolean(attributevalue));
				}
                AomAttribute attributedefinition;
                // Reached only when this instance has no stored value. The default is read from
                // the schema on each call rather than copied into m_attributes, so reading never
                // marks the attribute as set.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchivingEnabled", out attributedefinition))
				{
					return (System.Convert.ToBoolean(attributedefinition.Default)); 
				}
                // Reached only when neither a stored value nor a schema entry exists for the key
                // 'AM.ArchivingSettings.ArchivingEnabled'.
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchivingEnabled' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");		
			}
			set
			{
				object attributevalue;
				bool implied = false;

                // The old value for the change event comes from the stored value when present,
                // otherwise from the schema default.
                if (!m_attributes.TryGetValue(ArchivingEnabledSchemaName, out attributevalue))
				{
					AomAttribute attributedefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchivingEnabled", out attributedefinition))
					{
						attributevalue = System.Convert.ToBoolean(attributedefinition.Default);
						// implied tells event handlers that the old value was a default rather
						// than a stored one; if the schema also lacks the entry, attributevalue
						// stays null and implied stays false.
						implied = true;
					}
				}

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ArchivingEnabledSchemaName, true, value, attributevalue, implied);
				// Handlers run before the store, so an exception thrown here leaves m_attributes
				// unchanged and skips the transaction below.
				this.OnChanging(this, args);

                // From here on the attribute counts as set, so later gets ignore the schema
                // default even when the new value equals it.
                m_attributes[ArchivingEnabledSchemaName] = value;

				// Read once, so BeginTransaction, Commit, Undo and Rollback below all go to the
				// same manager object.
				ValroTro.Aom.Transactions.Manager tranman = this.TransactionManager;

				try
				{
					// With no manager, the events below still fire, but nothing wraps them in a
					// transaction.
					if(tranman != null)
						tranman.BeginTransaction();
					// This is the same args object passed to OnChanging; its Type is switched to
					// Update before it goes to OnChanged.
					args.Type = ValroTro.Aom.Events.Action.Update;
					this.OnChanged(this, args);
                    // Runs after OnChanged and still inside the transaction, so a failure in
                    // either call prevents the commit.
                    this.OnPropertyChanged(ArchivingEnabledSchemaName);
					if(tranman != null)
						tranman.Commit();
				}
				catch(Exception ex)
				{
					// A business rule violation from a handler leads to Undo, and every other
					// exception leads to Rollback; either way the exception is rethrown to the
					// caller of the setter. The new value is already in m_attributes at this
					// point.
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tranman != null)
							tranman.Undo();
					}
					else
					{
						if(tranman != null)
							tranman.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Reflects the attribute named NoAdminOwnedFiles from the schema definition entitled 'AM.ArchivingSettings.NoAdminOwnedFiles'
		/// </summary>
        [AomXmlAttribute]
		public bool NoAdminOwnedFiles
		{
			get
			{
				object attributevalue;

                // Same read order as ArchivingEnabled: stored value first, then the schema
                // default, then an exception.
                if (m_attributes.TryGetValue(NoAdminOwnedFilesSchemaName, out attributevalue))
				{
					return (System.Convert.ToBoolean(attributevalue));
				}
                AomAttribute attributedefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.NoAdminOwnedFiles", out attributedefinition))
				{
					return (System.Convert.ToBoolean(attributedefinition.Default)); 
				}
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.NoAdminOwnedFiles' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");		
			}
			set
			{
				object attributevalue;
				bool implied = false;

                // The old value and implied flag are worked out before OnChanging, as for
                // ArchivingEnabled.
                if (!m_attributes.TryGetValue(NoAdminOwnedFilesSchemaName, out attributevalue))
				{
					AomAttribute attributedefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.NoAdminOwnedFiles", out attributedefinition))
					{
						attributevalue = System.Convert.ToBoolean(attributedefinition.Default);
						implied = true;
					}
				}

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, NoAdminOwnedFilesSchemaName, true, value, attributevalue, implied);
				this.OnChanging(this, args);

                // Stored only after OnChanging returns without throwing.
                m_attributes[NoAdminOwnedFilesSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tranman = this.TransactionManager;

				try
				{
					if(tranman != null)
						tranman.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					this.OnChanged(this, args);
                    this.OnPropertyChanged(NoAdminOwnedFilesSchemaName);
					if(tranman != null)
						tranman.Commit();
				}
				catch(Exception ex)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tranman != null)
							tranman.Undo();
					}
					else
					{
						if(tranman != null)
							tranman.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Reflects the attribute named OverwriteExistingFiles from the schema definition entitled 'AM.ArchivingSettings.OverwriteExistingFiles'
		/// </summary>
        [AomXmlAttribute]
		public bool OverwriteExistingFiles
		{
			get
			{
				object attributevalue;

                // Stored value first, then the schema default for
                // 'AM.ArchivingSettings.OverwriteExistingFiles', then an exception.
                if (m_attributes.TryGetValue(OverwriteExistingFilesSchemaName, out attributevalue))
				{
					return (System.Convert.ToBoolean(attributevalue));
				}
                AomAttribute attributedefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteExistingFiles", out attributedefinition))
				{
					return (System.Convert.ToBoolean(attributedefinition.Default)); 
				}
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.OverwriteExistingFiles' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");		
			}
			set
			{
				object attributevalue;
				bool implied = false;

                if (!m_attributes.TryGetValue(OverwriteExistingFilesSchemaName, out attributevalue))
				{
					AomAttribute attributedefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteExistingFiles", out attributedefinition))
					{
						attributevalue = System.Convert.ToBoolean(attributedefinition.Default);
						implied = true;
					}
				}

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, OverwriteExistingFilesSchemaName, true, value, attributevalue, implied);
				this.OnChanging(this, args);

                // Stored only once the changing handlers have accepted the change; the changed
                // events follow inside the transaction.
                m_attributes[OverwriteExistingFilesSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tranman = this.TransactionManager;

				try
				{
					if(tranman != null)
						tranman.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					this.OnChanged(this, args);
                    this.OnPropertyChanged(OverwriteExistingFilesSchemaName);
					if(tranman != null)
						tranman.Commit();
				}
				catch(Exception ex)
				{
					// Same failure handling as the other setters: Undo or Rollback, then rethrow.
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tranman != null)
							tranman.Undo();
					}
					else
					{
						if(tranman != null)
							tranman.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Reflects the attribute named AnonymousEnabled from the schema definition entitled 'AM.ArchivingSettings.AnonymousEnabled'
		/// </summary>
        [AomXmlAttribute]
		public bool AnonymousEnabled
		{
			get
			{
				object attributevalue;

                // Stored value first, then the schema default, then an exception if the schema
                // lacks the entry.
                if (m_attributes.TryGetValue(AnonymousEnabledSchemaName, out attributevalue))
				{
					return (System.Convert.ToBoolean(attributevalue));
				}
                AomAttribute attributedefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.AnonymousEnabled", out attributedefinition))
				{
					return (System.Convert.ToBoolean(attributedefinition.Default)); 
				}
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.AnonymousEnabled' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");		
			}
			set
			{
				object attributevalue;
				bool implied = false;

                if (!m_attributes.TryGetValue(AnonymousEnabledSchemaName, out attributevalue))
				{
					AomAttribute attributedefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.AnonymousEnabled", out attributedefinition))
					{
						attributevalue = System.Convert.ToBoolean(attributedefinition.Default);
						implied = true;
					}
				}

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AnonymousEnabledSchemaName, true, value, attributevalue, implied);
				this.OnChanging(this, args);

                // Stored only after OnChanging succeeds, and before OnChanged and
                // OnPropertyChanged run.
                m_attributes[AnonymousEnabledSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tranman = this.TransactionManager;

				try
				{
					if(tranman != null)
						tranman.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					this.OnChanged(this, args);
                    this.OnPropertyChanged(AnonymousEnabledSchemaName);
					if(tranman != null)
						tranman.Commit();
				}
				catch(Exception ex)
				{
					// Undo for business rule violations, Rollback for anything else, then rethrow.
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tranman != null)
							tranman.Undo();
					}
					else
					{
						if(tranman != null)
							tranman.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Reflects the attribute named TotalLimit from the schema definition entitled 'AM.ArchivingSettings.TotalLimit'
		/// </summary>
        [AomXmlAttribute]
		public int TotalLimit
		{
			get
			{
				object attributevalue;

                // Convert.ToInt32 handles the stored int directly; a default held as, say, the
                // string "10" converts to 10, while a non-numeric default throws.
                if (m_attributes.TryGetValue(TotalLimitSchemaName, out attributevalue))
				{
					return (System.Convert.ToInt32(attributevalue));
				}
                AomAttribute attributedefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.TotalLimit", out attributedefinition))
				{
					return (System.Convert.ToInt32(attributedefinition.Default)); 
				}
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.TotalLimit' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");		
			}
			set
			{
				// Lower bound is 0: for example, -1 throws AomMinValueOutOfRangeException before
				// any lookup, event or store, while 0 is accepted. No upper bound is checked here.
				if(value < 0)
				{
					ValroTro.Aom.AomMinValueOutOfRangeException ex = new ValroTro.Aom.AomMinValueOutOfRangeException(this, TotalLimitSchemaName, value);
					throw ex;
				}
				object attributevalue;
				bool implied = false;

                if (!m_attributes.TryGetValue(TotalLimitSchemaName, out attributevalue))
				{
					AomAttribute attributedefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.TotalLimit", out attributedefinition))
					{
						// The default is converted to int so that the old value in the event has
						// the same type as the new one.
						attributevalue = System.Convert.ToInt32(attributedefinition.Default);
						implied = true;
					}
				}

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, TotalLimitSchemaName, true, value, attributevalue, implied);
				this.OnChanging(this, args);

                // Reached only for values of 0 or more, so the stored value always satisfies the
                // check above.
                m_attributes[TotalLimitSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tranman = this.TransactionManager;

				try
				{
					if(tranman != null)
						tranman.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					this.OnChanged(this, args);
                    this.OnPropertyChanged(TotalLimitSchemaName);
					if(tranman != null)
						tranman.Commit();
				}
				catch(Exception ex)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tranman != null)
							tranman.Undo();
					}
					else
					{
						if(tranman != null)
							tranman.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Reflects the attribute named UserLimit from the schema definition entitled 'AM.ArchivingSettings.UserLimit'
		/// </summary>
        [AomXmlAttribute]
		public int UserLimit
		{
			get
			{
				object attributevalue;

                // Same read order as TotalLimit: stored value, then schema default, then an
                // exception.
                if (m_attributes.TryGetValue(UserLimitSchemaName, out attributevalue))
				{
					return (System.Convert.ToInt32(attributevalue));
				}
                AomAttribute attributedefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.UserLimit", out attributedefinition))
				{
					return (System.Convert.ToInt32(attributedefinition.Default)); 
				}
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.UserLimit' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");		
			}
			set
			{
				// Same bound as TotalLimit: negative values are rejected before OnChanging runs,
				// and 0 or more passes.
				if(value < 0)
				{
					ValroTro.Aom.AomMinValueOutOfRangeException ex = new ValroTro.Aom.AomMinValueOutOfRangeException(this, UserLimitSchemaName, value);
					throw ex;
				}
				object attributevalue;
				bool implied = false;

                if (!m_attributes.TryGetValue(UserLimitSchemaName, out attributevalue))
				{
					AomAttribute attributedefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.UserLimit", out attributedefinition))
					{
						attributevalue = System.Convert.ToInt32(attributedefinition.Default);
						implied = true;
					}
				}

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, UserLimitSchemaName, true, value, attributevalue, implied);
				this.OnChanging(this, args);

                // Stored only after the range check and OnChanging have both passed.
                m_attributes[UserLimitSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tranman = this.TransactionManager;

				try
				{
					if(tranman != null)
						tranman.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					this.OnChanged(this, args);
                    this.OnPropertyChanged(UserLimitSchemaName);
					if(tranman != null)
						tranman.Commit();
				}
				catch(Exception ex)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tranman != null)
							tranman.Undo();
					}
					else
					{
						if(tranman != null)
							tranman.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Reflects the attribute named ArchiveLessThanEnabled from the schema definition entitled 'AM.ArchivingSettings.ArchiveLessThanEnabled'
		/// </summary>
        [AomXmlAttribute]
		public bool ArchiveLessThanEnabled
		{
			get
			{
				object attributevalue;

                // Stored value first, then the schema default for
                // 'AM.ArchivingSettings.ArchiveLessThanEnabled', then an exception.
                if (m_attributes.TryGetValue(ArchiveLessThanEnabledSchemaName, out attributevalue))
				{
					return (System.Convert.ToBoolean(attributevalue));
				}
                AomAttribute attributedefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanEnabled", out attributedefinition))
				{
					return (System.Convert.ToBoolean(attributedefinition.Default)); 
				}
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchiveLessThanEnabled' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");		
			}
			set
			{
				object attributevalue;
				bool implied = false;

                if (!m_attributes.TryGetValue(ArchiveLessThanEnabledSchemaName, out attributevalue))
				{
					AomAttribute attributedefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanEnabled", out attributedefinition))
					{
						attributevalue = System.Convert.ToBoolean(attributedefinition.Default);
						implied = true;
					}
				}

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ArchiveLessThanEnabledSchemaName, true, value, attributevalue, implied);
				this.OnChanging(this, args);

                // Stored only after OnChanging succeeds; the changed events follow inside the
                // transaction.
                m_attributes[ArchiveLessThanEnabledSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tranman = this.TransactionManager;

				try
				{
					if(tranman != null)
						tranman.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					this.OnChanged(this, args);
                    this.OnPropertyChanged(ArchiveLessThanEnabledSchemaName);
					if(tranman != null)
						tranman.Commit();
				}
				catch(Exception ex)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tranman != null)
							tranman.Undo();
					}
					else
					{
						if(tranman != null)
							tranman.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Reflects the attribute named ArchiveLessThanAmount from the schema definition entitled 'AM.ArchivingSettings.ArchiveLessThanAmount'
		/// </summary>
        [AomXmlAttribute]
		public int ArchiveLessThanAmount
		{
			get
			{
				object attributevalue;

                // Stored value first, then the schema default, converted with Convert.ToInt32 as
                // for TotalLimit.
                if (m_attributes.TryGetValue(ArchiveLessThanAmountSchemaName, out attributevalue))
				{
					return (System.Convert.ToInt32(attributevalue));
				}
                AomAttribute attributedefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanAmount", out attributedefinition))
				{
					return (System.Convert.ToInt32(attributedefinition.Default)); 
				}
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchiveLessThanAmount' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");		
			}
			set
			{
				// Lower bound is 1, unlike the two limits above: 0 throws and 1 is accepted. The
				// schema default returned by the getter is not checked against this bound.
				if(value < 1)
				{
					ValroTro.Aom.AomMinValueOutOfRangeException ex = new ValroTro.Aom.AomMinValueOutOfRangeException(this, ArchiveLessThanAmountSchemaName, value);
					throw ex;
				}
				object attributevalue;
				bool implied = false;

                if (!m_attributes.TryGetValue(ArchiveLessThanAmountSchemaName, out attributevalue))
				{
					AomAttribute attributedefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanAmount", out attributedefinition))
					{
						// Converted to int so the event's old value matches the type of the new
						// value.
						attributevalue = System.Convert.ToInt32(attributedefinition.Default);
						implied = true;
					}
				}

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ArchiveLessThanAmountSchemaName, true, value, attributevalue, implied);
				this.OnChanging(this, args);

                // Reached only for values of 1 or more.
                m_attributes[ArchiveLessThanAmountSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tranman = this.TransactionManager;

				try
				{
					if(tranman != null)
						tranman.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					this.OnChanged(this, args);
                    this.OnPropertyChanged(ArchiveLessThanAmountSchemaName);
					if(tranman != null)
						tranman.Commit();
				}
				catch(Exception ex)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tranman != null)
							tranman.Undo();
					}
					else
					{
						if(tranman != null)
							tranman.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Reflects the attribute named OverwriteOldest from the schema definition entitled 'AM.ArchivingSettings.OverwriteOldest'
		/// </summary>
        [AomXmlAttribute]
		public bool OverwriteOldest
		{
			get
			{
				object attributevalue;

                // Stored value first, then the schema default for
                // 'AM.ArchivingSettings.OverwriteOldest', then an exception.
                if (m_attributes.TryGetValue(OverwriteOldestSchemaName, out attributevalue))
				{
					return (System.Convert.ToBoolean(attributevalue));
				}
                AomAttribute attributedefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteOldest", out attributedefinition))
				{
					return (System.Convert.ToBoolean(attributedefinition.Default)); 
				}
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.OverwriteOldest' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");		
			}
			set
			{
				object attributevalue;
				bool implied = false;

                if (!m_attributes.TryGetValue(OverwriteOldestSchemaName, out attributevalue))
				{
					AomAttribute attributedefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteOldest", out attributedefinition))
					{
						attributevalue = System.Convert.ToBoolean(attributedefinition.Default);
						implied = true;
					}
				}

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, OverwriteOldestSchemaName, true, value, attributevalue, implied);
				this.OnChanging(this, args);

                // Stored only after OnChanging succeeds, and before the transaction around the
                // changed events.
                m_attributes[OverwriteOldestSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tranman = this.TransactionManager;

				try
				{
					if(tranman != null)
						tranman.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					this.OnChanged(this, args);
                    this.OnPropertyChanged(OverwriteOldestSchemaName);
					if(tranman != null)
						tranman.Commit();
				}
				catch(Exception ex)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow.
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tranman != null)
							tranman.Undo();
					}
					else
					{
						if(tranman != null)
							tranman.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Reflects the object named 'ArchiveFolders' from the schema definition entitled 'AM.ArchivingSettings.ArchiveFolders'
		/// </summary>
        [AomXmlObject]
		[Browsable(false)]
		public ArchiveFolderCollection ArchiveFolders
		{
			get
			{
				object oobject;
                // A stored collection is returned as is; the cast throws InvalidCastException if
                // an object of another type is held under this key in m_objects.
                if (m_objects.TryGetValue(ArchiveFoldersSchemaName, out oobject))
				{
					return ((ArchiveFolderCollection)oobject);
				}

				// With nothing stored, a collection is built on first read and later reads return
				// this same instance. No OnChanging or OnChanged events are raised for this
				// creation.
				ArchiveFolderCollection value = ArchiveFolderCollection.ManufactureInstance();
                // If the factory returns null, nothing is stored and null is returned, so the next
                // read tries the factory again.
                if (value != null)
				{
                    m_objects[ArchiveFoldersSchemaName] = value;

					// subscribe to events of new object...
                    this.SubscribeToChildObject(ArchiveFoldersSchemaName, value);
				}
				return value;
			}
			set
			{
				// A value whose IsOwned is true is refused before any event runs; null is allowed
				// and clears the collection.
				if(value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}

				object oobject;
				bool implied = false;
				// The result is ignored: when nothing is stored, oobject stays null and serves as
				// the old value.
				m_objects.TryGetValue(ArchiveFoldersSchemaName, out oobject);

                // Unlike the attribute setters, implied here comes from IsObjectNull rather than
                // from a schema default lookup.
                implied = IsObjectNull(ArchiveFoldersSchemaName);
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ArchiveFoldersSchemaName, true, value, oobject, implied);
				// Runs before any subscription or store changes, so a throwing handler leaves the
				// old collection attached and subscribed.
				this.OnChanging(this, args);

				// The old collection is unsubscribed before its slot is overwritten, so this
				// object stops listening to it.
				if(oobject != null)
					this.UnsubscribeFromChildObject(ArchiveFoldersSchemaName);

                m_objects[ArchiveFoldersSchemaName] = value;

				if (value == null)
				{
                    // Assigning null removes the key rather than keeping a null entry, so the next
                    // read through the getter manufactures a new collection.
                    m_objects.Remove(ArchiveFoldersSchemaName);
				}

				// Subscription happens only after the new collection is stored, and before the
				// change events below.
				if(value != null)
					this.SubscribeToChildObject(ArchiveFoldersSchemaName, value);

				ValroTro.Aom.Transactions.Manager tranman = this.TransactionManager;

				try
				{
					if(tranman != null)
						tranman.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Update;
					// As in the attribute setters, OnChanged and OnPropertyChanged run inside one
					// transaction when a manager exists.
					this.OnChanged(this, args);
                    this.OnPropertyChanged(ArchiveFoldersSchemaName);
					if(tranman != null)
						tranman.Commit();
				}
				catch(Exception ex)
				{
					// Undo for business rule violations, Rollback otherwise, then rethrow; the new
					// collection is already stored and subscribed at this point.
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tranman != null)
							tranman.Undo();
					}
					else
					{
						if(tranman != null)
							tranman.Rollback();
					}
					throw ex;
				}
			}
		}

        /// <summary>
        /// A string representation of this object. In this instance a string containing xml.
        /// </summary>
        /// <returns>A string containing this object in xml format.</returns>
        /// <remarks>In derived classes this function can be overridden to provide a meaningful string.</remarks>
		public override string ToString()
		{
			// Returns the inherited Xml text, so debugger views and string concatenation show the
			// object in its XML form.
			return Xml;
		}
		#endregion
	}
}
