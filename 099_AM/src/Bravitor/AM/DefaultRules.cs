/*
 * Holds a set of boolean switches, two enum settings and two child dictionaries as one
 * schema-backed AomObject. Each value lives in the base class's m_attributes, m_enums or m_objects
 * dictionary under a constant schema name. Scalar reads fall back to the default recorded in
 * AMSchema.Definition.Static under "AM.DefaultRules.<name>" when nothing is stored, while the two
 * dictionary properties create, store and subscribe to a new child on first read. Each setter
 * raises OnChanging before writing, then raises OnChanged and OnPropertyChanged inside a
 * transaction that is committed, undone or rolled back. Code outside the class hierarchy obtains
 * instances from the static ManufactureInstance, because the constructor is protected.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using Bravitor.AM;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Reflection;
using Action = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
	/// <summary>
	/// The XML class name, AomSchemaClassName and AomStaticSchemaClassName all hold
	/// "AM.DefaultRules". Every static-schema lookup key below is that string plus a dot and the
	/// property's schema name, for example "AM.DefaultRules.ValidateMSI".
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.DefaultRules")]
	public class DefaultRules : AomObject
	{
		#region Changed Subclass Methods
		#endregion // Subclass Methods

		#region ManufactureSubClass Methods
		/// <summary>
		/// Static and shared by every caller in the process. While it and SubClassName are both
		/// set, with a non-empty name, every ManufactureInstance call builds the named type instead
		/// of a plain DefaultRules.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// Type name looked up only inside SubClassAssembly, in the form Assembly.GetType expects.
		/// A null or empty name sends ManufactureInstance down the plain-constructor path.
		/// </summary>
		public static string SubClassName = null;
		/// <summary>
		/// Picks between the configured subclass and a plain DefaultRules, then resets the result
		/// before returning it. The subclass path calls that type's own ManufactureInstance through
		/// reflection, with no target and no arguments, so the named type must offer such a member
		/// that InvokeMember can find. For example, with SubClassAssembly set but SubClassName
		/// equal to "", Length is 0, so the else branch builds a DefaultRules.
		/// </summary>
		public static new DefaultRules ManufactureInstance()
		{
			// Stays null if the reflective call returns an object that is not a DefaultRules. The
			// as-cast below yields null in that case instead of throwing, and the check after the
			// branch turns it into an AomApplicationException.
			DefaultRules rtnObject = null;

			// The null test on SubClassName must come before Length. The short-circuit keeps
			// Length from being read on a null name.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type ot = SubClassAssembly.GetType(SubClassName);
				
				// Now we can actually manufacture an object
				rtnObject = ot.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as DefaultRules;
			}
			else
			{
				// Uses the protected constructor directly. This path is taken whenever either
				// static field is unset or the name is empty.
				rtnObject = new DefaultRules();
			}
			
			// Only the as-cast on the subclass path can leave the result null here. A new
			// expression never yields null.
			if (rtnObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DefaultRules");
			}
			
			// Reset runs on both paths, so every caller receives an object that the base class has
			// reset after the factory returned it.
			rtnObject.Reset();
			return rtnObject;
		}

		#endregion // ManufactureSubClass Methods

		#region Private Fields
		#endregion // Private Fields

		#region Protected Fields
		#endregion // Protected Fields

		#region Methods

		#region Public Methods

		/// <summary>
		/// Returns a fixed literal. The getters and setters below hard-code the same prefix in
		/// their static-schema keys rather than reading it from here, so renaming the class in the
		/// schema needs edits in each of them too.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.DefaultRules";
			}
		}
		/// <summary>
		/// Every instance reports the one shared AMSchema.Definition. The fallback defaults used by
		/// the getters come from its Static part.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// Returns the serialized XML from the base class instead of the type name. String
		/// concatenation and formatting of the object therefore show its content.
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		}

		#endregion // Public Methods
		#endregion // Methods

		#region Constructors
		/// <summary>
		/// Protected, so code outside the hierarchy goes through ManufactureInstance, which also
		/// calls Reset. A subclass may chain to this constructor.
		/// </summary>
		protected DefaultRules()
		{
		}
		#endregion // Constructors

		#region Properties

		#region Public Properties

		/// <summary>
		/// Boolean switch stored in m_attributes under TrustedOwnershipCheckingSchemaName. A stored
		/// value always wins over the schema default, and reading never writes the default back, so
		/// the dictionary has no entry until the setter runs once.
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool TrustedOwnershipChecking
		{
			// Lookup order is the instance's m_attributes entry, then the static schema's Default,
			// then an ApplicationException. For example, a fresh instance returns
			// Convert.ToBoolean of the schema default, but after setting true it returns the
			// stored true.
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oValue) == true)
				{
					// Convert.ToBoolean takes a stored bool as is and also accepts a string such
					// as "True" or "false". Any other string throws FormatException.
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedOwnershipChecking", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						// Thrown only when the key "AM.DefaultRules.TrustedOwnershipChecking" is
						// absent from the static schema and nothing is stored. No default value is
						// invented.
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.TrustedOwnershipChecking' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			// OnChanging is raised with the old value before anything changes. A handler that
			// throws there leaves m_attributes untouched and starts no transaction.
			set
			{
				object oOldValue;
				// Becomes true when the reported old value came from the schema default rather
				// than a stored entry. It stays false, and oOldValue stays null, when neither
				// source has a value.
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedOwnershipChecking", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				// PropertyArgs carries the new and old values. Its Type is set to Modified only
				// after the write, just before OnChanged.
				PropertyArgs eArgs = new PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// The write happens before the transaction begins. This setter's catch block does
				// not touch the dictionary, so any reverting on failure happens through the
				// manager's Undo or Rollback, not here.
				m_attributes[TrustedOwnershipCheckingSchemaName] = value;
				// May be null. In that case the events are still raised, but no transaction is
				// begun, committed or reverted.
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						// Opened after the write so that it spans OnChanged, OnPropertyChanged and
						// the Commit below.
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(TrustedOwnershipCheckingSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					// A business-rule violation raised during the notifications leads to Undo, and
					// any other exception leads to Rollback. Either way the exception then goes
					// back to the setter's caller.
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Same storage, default and transaction pattern as TrustedOwnershipChecking. It is keyed
		/// by ChangeFileOwnershipOnOverwriteOrRenameSchemaName in m_attributes and by
		/// "AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename" in the static schema.
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool ChangeFileOwnershipOnOverwriteOrRename
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					// The static-schema key is written as a literal rather than built from the
					// constant. When either is renamed, the other must be kept in step.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				// TryGetValue sets oOldValue to null on a miss. If the schema lookup below also
				// misses, the event reports a null old value.
				if (m_attributes.TryGetValue(ChangeFileOwnershipOnOverwriteOrRenameSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, ChangeFileOwnershipOnOverwriteOrRenameSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// There is no equality check, so setting the current value again still raises
				// OnChanging and OnChanged and opens a transaction.
				m_attributes[ChangeFileOwnershipOnOverwriteOrRenameSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					// The name passed to OnPropertyChanged is the schema constant, which matches
					// the C# property name exactly.
					OnPropertyChanged(ChangeFileOwnershipOnOverwriteOrRenameSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under LocalDrivesAccessibleSchemaName, with its fallback
		/// default at "AM.DefaultRules.LocalDrivesAccessible".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool LocalDrivesAccessible
		{
			get
			{
				object oValue;
				// Only the presence of a key decides the branch. A stored false is returned as
				// false and is not replaced by the schema default.
				if (m_attributes.TryGetValue(LocalDrivesAccessibleSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.LocalDrivesAccessible", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.LocalDrivesAccessible' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				// The old-value lookup mirrors the getter's order, stored entry first and schema
				// default second. Listeners therefore see the value the getter would have
				// returned.
				if (m_attributes.TryGetValue(LocalDrivesAccessibleSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.LocalDrivesAccessible", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, LocalDrivesAccessibleSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				m_attributes[LocalDrivesAccessibleSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					// Listeners bound to "LocalDrivesAccessible" are notified here, after
					// OnChanged and still inside the transaction.
					OnPropertyChanged(LocalDrivesAccessibleSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under IgnoreRestrictionsDuringLogonSchemaName, defaulting
		/// through "AM.DefaultRules.IgnoreRestrictionsDuringLogon".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool IgnoreRestrictionsDuringLogon
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(IgnoreRestrictionsDuringLogonSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringLogon", out oAtt))
					{
						// For example, with no stored entry and a schema Default of "true",
						// Convert.ToBoolean gives true. A Default that is neither a bool nor a
						// boolean string would make this getter throw.
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.IgnoreRestrictionsDuringLogon' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(IgnoreRestrictionsDuringLogonSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringLogon", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, IgnoreRestrictionsDuringLogonSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// Stores the bool itself. A later get passes it through Convert.ToBoolean
				// unchanged.
				m_attributes[IgnoreRestrictionsDuringLogonSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(IgnoreRestrictionsDuringLogonSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						// Undo is chosen only for AomBusinessRuleViolationException. The exception
						// type, not the manager state, picks the branch.
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under AllowCMDForBatchFilesSchemaName, with its default
		/// at "AM.DefaultRules.AllowCMDForBatchFiles".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool AllowCMDForBatchFiles
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(AllowCMDForBatchFilesSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.AllowCMDForBatchFiles", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.AllowCMDForBatchFiles' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(AllowCMDForBatchFilesSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					// Consulted only to fill the old value for the event. Unlike the getter, the
					// setter does not throw when the schema lacks this attribute and still stores
					// the new value.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.AllowCMDForBatchFiles", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, AllowCMDForBatchFilesSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				m_attributes[AllowCMDForBatchFilesSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					// Type is assigned after the write, so OnChanging handlers see whatever Type
					// PropertyArgs was constructed with, and OnChanged handlers see Modified.
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(AllowCMDForBatchFilesSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under ExtractSelfExtractingZIPFilesSchemaName, with its
		/// default at "AM.DefaultRules.ExtractSelfExtractingZIPFiles".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool ExtractSelfExtractingZIPFiles
		{
			get
			{
				object oValue;
				// Reading has no side effects here. A missing entry is answered from the schema
				// each time without being cached.
				if (m_attributes.TryGetValue(ExtractSelfExtractingZIPFilesSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ExtractSelfExtractingZIPFiles", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.ExtractSelfExtractingZIPFiles' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(ExtractSelfExtractingZIPFilesSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ExtractSelfExtractingZIPFiles", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, ExtractSelfExtractingZIPFilesSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// Each assignment is its own transaction. Setting several switches one after
				// another produces one begin and commit pair per property.
				m_attributes[ExtractSelfExtractingZIPFilesSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(ExtractSelfExtractingZIPFilesSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					// When tManager is null, the exception is rethrown with no undo or rollback
					// step at all.
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under ValidateSystemProcessesSchemaName, with its default
		/// at "AM.DefaultRules.ValidateSystemProcesses".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool ValidateSystemProcesses
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(ValidateSystemProcessesSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateSystemProcesses", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						// Raised from a getter, so even a read of this property can fail when the
						// static schema lacks its key and no value has been set.
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateSystemProcesses' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(ValidateSystemProcessesSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateSystemProcesses", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, ValidateSystemProcessesSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// After this write the schema default is no longer consulted for this instance,
				// because only the key's presence matters to the getter.
				m_attributes[ValidateSystemProcessesSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(ValidateSystemProcessesSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under ValidateMSISchemaName, with its default at
		/// "AM.DefaultRules.ValidateMSI".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool ValidateMSI
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(ValidateMSISchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateMSI", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateMSI' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(ValidateMSISchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					// Checks the same static-schema key as the getter, so a missing key affects
					// reads and old-value reporting alike, but it does not block the write.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateMSI", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, ValidateMSISchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				m_attributes[ValidateMSISchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					// Raised after OnChanged, so handlers of the AOM change event run before
					// property-change listeners.
					OnPropertyChanged(ValidateMSISchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under ValidateWSHSchemaName, with its default at
		/// "AM.DefaultRules.ValidateWSH".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool ValidateWSH
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(ValidateWSHSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateWSH", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateWSH' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(ValidateWSHSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateWSH", out oAtt))
					{
						// The old value is converted to bool here, so listeners receive a bool
						// whether it came from the dictionary or the schema string.
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, ValidateWSHSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				m_attributes[ValidateWSHSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(ValidateWSHSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					// A business-rule exception from OnChanged handlers leads to Undo. Other
					// failures, including ones from OnPropertyChanged or Commit, lead to Rollback.
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under ValidateREGSchemaName, with its default at
		/// "AM.DefaultRules.ValidateREG".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool ValidateREG
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(ValidateREGSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateREG", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.ValidateREG' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(ValidateREGSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ValidateREG", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, ValidateREGSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// The indexer adds the key on the first set and overwrites it afterwards. There is
				// no way through this property to remove it and return to the schema default.
				m_attributes[ValidateREGSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(ValidateREGSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under DoExtensionFilteringSchemaName, with its default at
		/// "AM.DefaultRules.DoExtensionFiltering". It is stored independently of the
		/// ExtensionFilteringScope enum.
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool DoExtensionFiltering
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(DoExtensionFilteringSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.DoExtensionFiltering", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.DoExtensionFiltering' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(DoExtensionFilteringSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.DoExtensionFiltering", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, DoExtensionFilteringSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// Written before the transaction opens. If a handler fails, the exception reaches
				// the caller after the manager has handled it.
				m_attributes[DoExtensionFilteringSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(DoExtensionFilteringSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under TrustedAppsCheckAllDeniedRequestsSchemaName, with
		/// its default at "AM.DefaultRules.TrustedAppsCheckAllDeniedRequests".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool TrustedAppsCheckAllDeniedRequests
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(TrustedAppsCheckAllDeniedRequestsSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.TrustedAppsCheckAllDeniedRequests' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(TrustedAppsCheckAllDeniedRequestsSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.TrustedAppsCheckAllDeniedRequests", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				// The third argument is true in every setter of this class. The
				// bOldValueObjectNull flag is the only part that differs between default-based and
				// stored old values.
				PropertyArgs eArgs = new PropertyArgs(this, TrustedAppsCheckAllDeniedRequestsSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				m_attributes[TrustedAppsCheckAllDeniedRequestsSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(TrustedAppsCheckAllDeniedRequestsSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under ApplicationAccessEnabledSchemaName, with its
		/// default at "AM.DefaultRules.ApplicationAccessEnabled".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool ApplicationAccessEnabled
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(ApplicationAccessEnabledSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ApplicationAccessEnabled", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.ApplicationAccessEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(ApplicationAccessEnabledSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ApplicationAccessEnabled", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, ApplicationAccessEnabledSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// Once set, the value is returned as stored even if the schema default changes
				// later.
				m_attributes[ApplicationAccessEnabledSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(ApplicationAccessEnabledSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under ANACEnabledSchemaName, with its default at
		/// "AM.DefaultRules.ANACEnabled".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool ANACEnabled
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(ANACEnabledSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ANACEnabled", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.ANACEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(ANACEnabledSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ANACEnabled", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, ANACEnabledSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// OnChanging has already run by this point, so its handlers saw the old value
				// still stored.
				m_attributes[ANACEnabledSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(ANACEnabledSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under URMEnabledSchemaName, with its default at
		/// "AM.DefaultRules.URMEnabled".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool URMEnabled
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(URMEnabledSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URMEnabled", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.URMEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(URMEnabledSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.URMEnabled", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, URMEnabledSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// The same dictionary holds every boolean switch, so the schema-name constants
				// must stay distinct or two properties would share one entry.
				m_attributes[URMEnabledSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(URMEnabledSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under IgnoreRestrictionsDuringActiveSetupSchemaName, with
		/// its default at "AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup".
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool IgnoreRestrictionsDuringActiveSetup
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(IgnoreRestrictionsDuringActiveSetupSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(IgnoreRestrictionsDuringActiveSetupSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.IgnoreRestrictionsDuringActiveSetup", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, IgnoreRestrictionsDuringActiveSetupSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// Stored before the transaction begins, just as in the other scalar setters.
				m_attributes[IgnoreRestrictionsDuringActiveSetupSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(IgnoreRestrictionsDuringActiveSetupSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Boolean switch in m_attributes under ProhibitFilesOnRemovableMediaSchemaName, with its
		/// default at "AM.DefaultRules.ProhibitFilesOnRemovableMedia". It is the last of the
		/// boolean switches.
		/// </summary>
		[AomXmlAttributeAttribute()] 
		public bool ProhibitFilesOnRemovableMedia
		{
			get
			{
				object oValue;
				if (m_attributes.TryGetValue(ProhibitFilesOnRemovableMediaSchemaName, out oValue) == true)
				{
					return System.Convert.ToBoolean(oValue);
				}
				else
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ProhibitFilesOnRemovableMedia", out oAtt))
					{
						return System.Convert.ToBoolean(oAtt.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DefaultRules.ProhibitFilesOnRemovableMedia' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_attributes.TryGetValue(ProhibitFilesOnRemovableMediaSchemaName, out oOldValue) == false)
				{
					AomAttribute oAtt;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DefaultRules.ProhibitFilesOnRemovableMedia", out oAtt))
					{
						oOldValue = System.Convert.ToBoolean(oAtt.Default);
						bOldValueObjectNull = true;
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, ProhibitFilesOnRemovableMediaSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// Written to m_attributes, not m_enums or m_objects. The enum and object
				// properties below use the other two dictionaries.
				m_attributes[ProhibitFilesOnRemovableMediaSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(ProhibitFilesOnRemovableMediaSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Enum setting kept in m_enums rather than m_attributes, and marked as Integer-typed for
		/// XML. Its fallback comes from the static schema's Enums table, not its Attributes.
		/// </summary>
		[AomXmlEnumAttribute(Type="Integer")] 
		public FileExtensionFilteringScope ExtensionFilteringScope
		{
			// Both the stored value and the schema's enum Value go through ToString and
			// Enum.Parse. A stored member, its name or its numeric text all map back to a
			// FileExtensionFilteringScope. For example, a stored integer 2 becomes "2" and parses
			// to the value 2, even if no member has that value.
			get
			{
				object oValue;
				if (m_enums.TryGetValue(ExtensionFilteringScopeSchemaName, out oValue) == true)
				{
					return (FileExtensionFilteringScope)System.Enum.Parse(typeof(FileExtensionFilteringScope), oValue.ToString());
				}
				else
				{
					AomEnum oEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.ExtensionFilteringScope", out oEnum))
					{
						// Reads the schema enum's Value, whereas the boolean properties read an
						// attribute's Default.
						return (FileExtensionFilteringScope)System.Enum.Parse(typeof(FileExtensionFilteringScope), oEnum.Value.ToString());
					}
					else
					{
						throw new System.ApplicationException("ERROR: The enum 'AM.DefaultRules.ExtensionFilteringScope' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				// Validation comes first. An invalid value throws ArgumentOutOfRangeException,
				// with a message listing AllowedValues, before any event is raised or anything is
				// stored.
				if (FileExtensionFilteringScopeHelpers.IsValid(value) == false)
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + FileExtensionFilteringScopeHelpers.AllowedValues);
				}
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_enums.TryGetValue(ExtensionFilteringScopeSchemaName, out oOldValue) == false)
				{
					AomEnum oEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.ExtensionFilteringScope", out oEnum))
					{
						// Set before parsing, so if the schema value fails to parse, the setter
						// throws before OnChanging and nothing is stored.
						bOldValueObjectNull = true;
						oOldValue = (FileExtensionFilteringScope)System.Enum.Parse(typeof(FileExtensionFilteringScope), oEnum.Value.ToString());
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, ExtensionFilteringScopeSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// Stores the typed enum. A later get turns it into its member name with ToString
				// and parses that back.
				m_enums[ExtensionFilteringScopeSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(ExtensionFilteringScopeSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Second enum setting, kept in m_enums under SignatureAlgorithmDefaultSchemaName with its
		/// fallback at "AM.DefaultRules.SignatureAlgorithmDefault". It follows the same parse,
		/// validate and transaction steps as ExtensionFilteringScope.
		/// </summary>
		[AomXmlEnumAttribute(Type="Integer")] 
		public SignatureAlgorithm SignatureAlgorithmDefault
		{
			get
			{
				object oValue;
				if (m_enums.TryGetValue(SignatureAlgorithmDefaultSchemaName, out oValue) == true)
				{
					// Enum.Parse is case-sensitive with this overload, so stored text must match a
					// member name exactly or be numeric.
					return (SignatureAlgorithm)System.Enum.Parse(typeof(SignatureAlgorithm), oValue.ToString());
				}
				else
				{
					AomEnum oEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.SignatureAlgorithmDefault", out oEnum))
					{
						return (SignatureAlgorithm)System.Enum.Parse(typeof(SignatureAlgorithm), oEnum.Value.ToString());
					}
					else
					{
						throw new System.ApplicationException("ERROR: The enum 'AM.DefaultRules.SignatureAlgorithmDefault' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				// Validity is decided by SignatureAlgorithmHelpers.IsValid. A cast integer outside
				// its accepted set is refused here even though the type allows it.
				if (SignatureAlgorithmHelpers.IsValid(value) == false)
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + SignatureAlgorithmHelpers.AllowedValues);
				}
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				if (m_enums.TryGetValue(SignatureAlgorithmDefaultSchemaName, out oOldValue) == false)
				{
					AomEnum oEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.DefaultRules.SignatureAlgorithmDefault", out oEnum))
					{
						bOldValueObjectNull = true;
						oOldValue = (SignatureAlgorithm)System.Enum.Parse(typeof(SignatureAlgorithm), oEnum.Value.ToString());
					}
				}

				PropertyArgs eArgs = new PropertyArgs(this, SignatureAlgorithmDefaultSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);
				
				// Only reached after validation, so m_enums never receives a value that IsValid
				// rejected through this setter.
				m_enums[SignatureAlgorithmDefaultSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(SignatureAlgorithmDefaultSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Child object slot hidden from property grids by Browsable(false). The
		/// TrustedOwnerDictionary lives in m_objects, and this object subscribes to it through
		/// SubscribeToChildObject.
		/// </summary>
		[AomXmlObject()] 
		[Browsable(false)]
		public TrustedOwnerDictionary TrustedOwners
		{
			// Never returns a stored null. On first read, a missing entry is filled with a new
			// TrustedOwnerDictionary from ManufactureInstance, stored and subscribed, so later
			// reads return that same instance. This creation raises no OnChanging or OnChanged
			// events.
			get
			{
				object oValue;
				if (m_objects.TryGetValue(TrustedOwnersSchemaName, out oValue) == true)
				{
					return (TrustedOwnerDictionary) oValue;
				}
				else
				{
					TrustedOwnerDictionary oObj = TrustedOwnerDictionary.ManufactureInstance();
					// If the factory returns null, nothing is stored, null is returned, and the
					// next read tries again.
					if (oObj != null)
					{
						m_objects[TrustedOwnersSchemaName] = oObj;
						this.SubscribeToChildObject(TrustedOwnersSchemaName, oObj);
					}
					return oObj;
				}
			}
			set
			{
				// A dictionary that already reports IsOwned is refused with
				// AomObjectAlreadyOwnedException before any event. Null is accepted and clears the
				// slot.
				if (value != null && value.IsOwned == true)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				m_objects.TryGetValue(TrustedOwnersSchemaName, out oOldValue);
				// The old-value flag comes from the base class's IsObjectNull for this name,
				// instead of from a schema default lookup as in the scalar setters.
				bOldValueObjectNull = this.IsObjectNull(TrustedOwnersSchemaName);
				

				PropertyArgs eArgs = new PropertyArgs(this, TrustedOwnersSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);

				// Only an existing stored child is unsubscribed, and only after OnChanging. A
				// handler that throws there therefore leaves the old child attached.
				if (oOldValue != null)
				{
					this.UnsubscribeFromChildObject(TrustedOwnersSchemaName);
				}
				
				m_objects[TrustedOwnersSchemaName] = value;
				// Assigning null removes the key entirely. For example, after TrustedOwners =
				// null, reading TrustedOwners manufactures a fresh empty dictionary rather than
				// returning null.
				if (value == null)
				{
					m_objects.Remove(TrustedOwnersSchemaName);
				}
				
				if (value != null)
				{
					// The new child is subscribed before OnChanged fires, so handlers already see
					// it wired to this object.
					this.SubscribeToChildObject(TrustedOwnersSchemaName, value);
				}
				
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(TrustedOwnersSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					// Same failure handling as the scalar setters. The child swap and
					// subscriptions above stay in place unless the manager reverts them.
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}

		/// <summary>
		/// Second child object slot, hidden from property grids. It holds a FileExtensionDictionary
		/// in m_objects under FileExtensionsSchemaName, with the same lazy creation and ownership
		/// rules as TrustedOwners.
		/// </summary>
		[AomXmlObject()] 
		[Browsable(false)]
		public FileExtensionDictionary FileExtensions
		{
			// Reading creates and subscribes a FileExtensionDictionary when none is stored. Merely
			// inspecting the property therefore adds an entry to m_objects.
			get
			{
				object oValue;
				if (m_objects.TryGetValue(FileExtensionsSchemaName, out oValue) == true)
				{
					return (FileExtensionDictionary) oValue;
				}
				else
				{
					FileExtensionDictionary oObj = FileExtensionDictionary.ManufactureInstance();
					if (oObj != null)
					{
						m_objects[FileExtensionsSchemaName] = oObj;
						this.SubscribeToChildObject(FileExtensionsSchemaName, oObj);
					}
					return oObj;
				}
			}
			set
			{
				// Refuses a dictionary that is already owned, so a FileExtensions instance taken
				// from another parent must be detached there first.
				if (value != null && value.IsOwned == true)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				object oOldValue;
				bool bOldValueObjectNull = false;
				
				m_objects.TryGetValue(FileExtensionsSchemaName, out oOldValue);
				bOldValueObjectNull = this.IsObjectNull(FileExtensionsSchemaName);
				

				PropertyArgs eArgs = new PropertyArgs(this, FileExtensionsSchemaName, true, value, oOldValue, bOldValueObjectNull);

				OnChanging(this, eArgs);

				// A null old value means there was no stored child, so there is no subscription to
				// drop.
				if (oOldValue != null)
				{
					this.UnsubscribeFromChildObject(FileExtensionsSchemaName);
				}
				
				m_objects[FileExtensionsSchemaName] = value;
				if (value == null)
				{
					// Removing the key, not keeping a null entry, is what lets the getter
					// re-create the child on the next read.
					m_objects.Remove(FileExtensionsSchemaName);
				}
				
				if (value != null)
				{
					this.SubscribeToChildObject(FileExtensionsSchemaName, value);
				}
				
				ValroTro.Aom.Transactions.Manager tManager = this.TransactionManager;
				try
				{
					if (tManager != null)
					{
						tManager.BeginTransaction();
					}
					eArgs.Type = Action.Modified;
					OnChanged(this, eArgs);
					OnPropertyChanged(FileExtensionsSchemaName);
					if (tManager != null)
					{
						tManager.Commit();
					}
				}
				catch (System.Exception eException)
				{
					if (eException is AomBusinessRuleViolationException)
					{
						if (tManager != null)
						{
							tManager.Undo();
						}
					}
					else
					{
						if (tManager != null)
						{
							tManager.Rollback();
						}
					}
					throw eException;
				}
			}
		}
		#endregion // Public Properties

		#region Protected Properties
		#endregion // Protected Properties

		#endregion // Properties
		
		#region Members
		/// <summary>
		/// Static copy of the schema class name, readable without an instance. It matches the
		/// literal returned by AomSchemaClassName.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.DefaultRules";
		#endregion // Members
		
		#region Schema Static Fields
		/// <summary>
		/// Keys into the base dictionaries, also used as the names in PropertyArgs and
		/// OnPropertyChanged. Each one equals its property's C# name. The boolean switches use
		/// m_attributes, the two enum settings use m_enums and the last two use m_objects.
		/// </summary>
		public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
		public const string ChangeFileOwnershipOnOverwriteOrRenameSchemaName = "ChangeFileOwnershipOnOverwriteOrRename";
		public const string LocalDrivesAccessibleSchemaName = "LocalDrivesAccessible";
		public const string IgnoreRestrictionsDuringLogonSchemaName = "IgnoreRestrictionsDuringLogon";
		public const string AllowCMDForBatchFilesSchemaName = "AllowCMDForBatchFiles";
		public const string ExtractSelfExtractingZIPFilesSchemaName = "ExtractSelfExtractingZIPFiles";
		public const string ValidateSystemProcessesSchemaName = "ValidateSystemProcesses";
		public const string ValidateMSISchemaName = "ValidateMSI";
		public const string ValidateWSHSchemaName = "ValidateWSH";
		public const string ValidateREGSchemaName = "ValidateREG";
		public const string DoExtensionFilteringSchemaName = "DoExtensionFiltering";
		public const string TrustedAppsCheckAllDeniedRequestsSchemaName = "TrustedAppsCheckAllDeniedRequests";
		public const string ApplicationAccessEnabledSchemaName = "ApplicationAccessEnabled";
		public const string ANACEnabledSchemaName = "ANACEnabled";
		public const string URMEnabledSchemaName = "URMEnabled";
		public const string IgnoreRestrictionsDuringActiveSetupSchemaName = "IgnoreRestrictionsDuringActiveSetup";
		public const string ProhibitFilesOnRemovableMediaSchemaName = "ProhibitFilesOnRemovableMedia";
		/// <summary>
		/// Key into m_enums. Its spelling also forms the suffix of the static-schema enum key
		/// "AM.DefaultRules.ExtensionFilteringScope".
		/// </summary>
		public const string ExtensionFilteringScopeSchemaName = "ExtensionFilteringScope";
		public const string SignatureAlgorithmDefaultSchemaName = "SignatureAlgorithmDefault";
		/// <summary>
		/// Keys into m_objects. Removing these keys when null is set is what makes the getters
		/// manufacture a new child.
		/// </summary>
		public const string TrustedOwnersSchemaName = "TrustedOwners";
		public const string FileExtensionsSchemaName = "FileExtensions";
		#endregion // Schema Static Field Methods
	}
}
