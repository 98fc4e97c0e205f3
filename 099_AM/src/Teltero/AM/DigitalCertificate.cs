/*
 * Defines a certificate record whose five values live in the inherited m_attributes store under
 * their schema names and fall back to the defaults in AMSchema.Definition.Static when unset.
 * Instances come from ManufactureInstance, which can hand creation to a subclass named at run time
 * and then calls Reset. Every setter follows the same order: read the old value or default, raise
 * OnChanging, store the new value, then raise OnChanged and OnPropertyChanged and commit, inside a
 * transaction when TransactionManager is set. A failure after the store undoes or rolls back that
 * transaction, depending on the exception type, and is rethrown.
 */
namespace Teltero.AM
{
	using System;
	using ValroTro.Aom;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Serialization.Attributes;

	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.DigitalCertificate")]
	public class DigitalCertificate : RuleItem
	{
		/// <summary>
		/// When SubClassAssembly is set together with a non-empty SubClassName, ManufactureInstance
		/// builds the named type instead of this class; both fields are static, so the choice holds
		/// for every later call in the process.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		/// <summary>
		/// Holds the same schema class name that AomSchemaClassName returns.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.DigitalCertificate";
		/// <summary>
		/// These are the keys used in m_attributes; the schema lookups use them with the prefix
		/// AM.DigitalCertificate., for example AM.DigitalCertificate.ExpiryDate.
		/// </summary>
		public const string EnforceExpiryDateSchemaName = "EnforceExpiryDate";
		public const string ErrorIgnoreFlagsSchemaName = "ErrorIgnoreFlags";
		public const string RawCertificateDataSchemaName = "RawCertificateData";
		public const string ExpiryDateSchemaName = "ExpiryDate";
		public const string IssuedToSchemaName = "IssuedTo";

		/// <summary>
		/// Protected, so outside code has to go through ManufactureInstance, which also calls
		/// Reset.
		/// </summary>
		protected DigitalCertificate()
		{
		}

		public static DigitalCertificate ManufactureInstance()
		{
			DigitalCertificate theInstance = null;

			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type t = SubClassAssembly.GetType(SubClassName);

				// Calls the subclass's own static ManufactureInstance with no arguments; the as
				// cast yields null when the result is not a DigitalCertificate, and the check
				// below turns that into AomApplicationException.
				theInstance = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{}) as DigitalCertificate;
			}
			else
			{
				theInstance = new DigitalCertificate();
			}

			if (theInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DigitalCertificate");
			}
			// Reset runs on both paths, including objects returned by a subclass factory.
			theInstance.Reset();
			return theInstance;
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.DigitalCertificate";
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

		[AomXmlAttribute()]
		public bool EnforceExpiryDate
		{
			get
			{
				Object theValue;

				// A stored value wins, and otherwise the schema default is used; an attribute
				// found in neither place falls through to the exception below. Example: a stored
				// string "true" converts to true.
				if (m_attributes.TryGetValue(DigitalCertificate.EnforceExpiryDateSchemaName, out theValue))
				{
					return Convert.ToBoolean(theValue);
				}
				else
				{
					AomAttribute theAttrDefinition;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.EnforceExpiryDate", out theAttrDefinition))
					{
						return Convert.ToBoolean(theAttrDefinition.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.EnforceExpiryDate' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				Object theOldValue;
				// Set when the old value came from the schema default rather than from the store,
				// and passed as the last PropertyArgs argument.
				Boolean ingored = false;
					
				if (!m_attributes.TryGetValue(DigitalCertificate.EnforceExpiryDateSchemaName, out theOldValue))
				{
					AomAttribute theAttrDefinition;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.EnforceExpiryDate", out theAttrDefinition))
					{
						theOldValue = Convert.ToBoolean(theAttrDefinition.Default);
						ingored = true;
					}
				}

				PropertyArgs theArgs = new PropertyArgs(this, DigitalCertificate.EnforceExpiryDateSchemaName, true, value, theOldValue, ingored);

				// OnChanging runs before the store, so an exception thrown here leaves
				// m_attributes unchanged and no transaction is begun.
				OnChanging(this, theArgs);
				// The value is written before the transaction begins, so with no
				// TransactionManager a failure in the handlers below leaves the new value in
				// place.
				m_attributes[DigitalCertificate.EnforceExpiryDateSchemaName] = value;
				Manager theTransactionManager = TransactionManager;

				try
				{
					if (theTransactionManager != null)
					{
						theTransactionManager.BeginTransaction();
					}

					// OnChanging received theArgs before Type was set to Update; only OnChanged
					// sees it.
					theArgs.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, theArgs);
					OnPropertyChanged(DigitalCertificate.EnforceExpiryDateSchemaName);
					if (theTransactionManager != null)
					{
						theTransactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// Business rule violations are reversed through Undo and every other exception
					// through Rollback; in both cases the exception then goes back to the caller.
					if (ex is AomBusinessRuleViolationException)
					{
						if (theTransactionManager != null)
						{
							theTransactionManager.Undo();
						}
					}
					else
					{
						if (theTransactionManager != null)
						{
							theTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		[AomXmlAttribute()]
		public int ErrorIgnoreFlags
		{
			get
			{
				Object theValue;

				if (m_attributes.TryGetValue(DigitalCertificate.ErrorIgnoreFlagsSchemaName, out theValue))
				{
					// Convert.ToInt32 accepts stored numbers or numeric strings; for example, a
					// stored "5" returns 5.
					return Convert.ToInt32(theValue);
				}
				else
				{
					AomAttribute theAttrDefinition;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ErrorIgnoreFlags", out theAttrDefinition))
					{
						return Convert.ToInt32(theAttrDefinition.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.ErrorIgnoreFlags' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Only negative values are rejected, and the check comes before any lookup, event
				// or store. 0 is accepted, while -1 throws AomMinValueOutOfRangeException and
				// leaves the stored value as it was.
				if (value < 0)
				{
					AomMinValueOutOfRangeException theException = new AomMinValueOutOfRangeException(this, DigitalCertificate.ErrorIgnoreFlagsSchemaName, value);

					throw theException;
				}
				Object theOldValue;
				Boolean ingored = false;
					
				if (!m_attributes.TryGetValue(DigitalCertificate.ErrorIgnoreFlagsSchemaName, out theOldValue))
				{
					AomAttribute theAttrDefinition;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ErrorIgnoreFlags", out theAttrDefinition))
					{
						theOldValue = Convert.ToInt32(theAttrDefinition.Default);
						ingored = true;
					}
				}

				PropertyArgs theArgs = new PropertyArgs(this, DigitalCertificate.ErrorIgnoreFlagsSchemaName, true, value, theOldValue, ingored);

				OnChanging(this, theArgs);
				m_attributes[DigitalCertificate.ErrorIgnoreFlagsSchemaName] = value;
				Manager theTransactionManager = TransactionManager;

				try
				{
					if (theTransactionManager != null)
					{
						theTransactionManager.BeginTransaction();
					}

					theArgs.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, theArgs);
					OnPropertyChanged(DigitalCertificate.ErrorIgnoreFlagsSchemaName);
					if (theTransactionManager != null)
					{
						theTransactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (theTransactionManager != null)
						{
							theTransactionManager.Undo();
						}
					}
					else
					{
						if (theTransactionManager != null)
						{
							theTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		[AomXmlAttribute()]
		public string RawCertificateData
		{
			get
			{
				Object theValue;

				// Convert.ToString returns whatever is stored as text, formatting non-string
				// values.
				if (m_attributes.TryGetValue(DigitalCertificate.RawCertificateDataSchemaName, out theValue))
				{
					return Convert.ToString(theValue);
				}
				else
				{
					AomAttribute theAttrDefinition;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.RawCertificateData", out theAttrDefinition))
					{
						return Convert.ToString(theAttrDefinition.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.RawCertificateData' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				Object theOldValue;
				Boolean ingored = false;
					
				if (!m_attributes.TryGetValue(DigitalCertificate.RawCertificateDataSchemaName, out theOldValue))
				{
					AomAttribute theAttrDefinition;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.RawCertificateData", out theAttrDefinition))
					{
						theOldValue = Convert.ToString(theAttrDefinition.Default);
						ingored = true;
					}
				}

				PropertyArgs theArgs = new PropertyArgs(this, DigitalCertificate.RawCertificateDataSchemaName, true, value, theOldValue, ingored);

				OnChanging(this, theArgs);
				// RawCertificateData is the key that DigitalCertificateCollection reads and
				// writes, so its SetKeyProperty runs this same setter with its events and
				// transaction.
				m_attributes[DigitalCertificate.RawCertificateDataSchemaName] = value;
				Manager theTransactionManager = TransactionManager;

				try
				{
					if (theTransactionManager != null)
					{
						theTransactionManager.BeginTransaction();
					}

					theArgs.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, theArgs);
					OnPropertyChanged(DigitalCertificate.RawCertificateDataSchemaName);
					if (theTransactionManager != null)
					{
						theTransactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (theTransactionManager != null)
						{
							theTransactionManager.Undo();
						}
					}
					else
					{
						if (theTransactionManager != null)
						{
							theTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		[AomXmlAttribute()]
		public string ExpiryDate
		{
			get
			{
				Object theValue;

				// ExpiryDate is held and returned as text; no date parsing or range check happens
				// here.
				if (m_attributes.TryGetValue(DigitalCertificate.ExpiryDateSchemaName, out theValue))
				{
					return Convert.ToString(theValue);
				}
				else
				{
					AomAttribute theAttrDefinition;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ExpiryDate", out theAttrDefinition))
					{
						return Convert.ToString(theAttrDefinition.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.ExpiryDate' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				Object theOldValue;
				Boolean ingored = false;
					
				if (!m_attributes.TryGetValue(DigitalCertificate.ExpiryDateSchemaName, out theOldValue))
				{
					AomAttribute theAttrDefinition;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ExpiryDate", out theAttrDefinition))
					{
						theOldValue = Convert.ToString(theAttrDefinition.Default);
						ingored = true;
					}
				}

				PropertyArgs theArgs = new PropertyArgs(this, DigitalCertificate.ExpiryDateSchemaName, true, value, theOldValue, ingored);

				OnChanging(this, theArgs);
				m_attributes[DigitalCertificate.ExpiryDateSchemaName] = value;
				Manager theTransactionManager = TransactionManager;

				try
				{
					if (theTransactionManager != null)
					{
						theTransactionManager.BeginTransaction();
					}

					theArgs.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, theArgs);
					OnPropertyChanged(DigitalCertificate.ExpiryDateSchemaName);
					if (theTransactionManager != null)
					{
						theTransactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (theTransactionManager != null)
						{
							theTransactionManager.Undo();
						}
					}
					else
					{
						if (theTransactionManager != null)
						{
							theTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		[AomXmlAttribute()]
		public string IssuedTo
		{
			get
			{
				Object theValue;

				if (m_attributes.TryGetValue(DigitalCertificate.IssuedToSchemaName, out theValue))
				{
					return Convert.ToString(theValue);
				}
				else
				{
					AomAttribute theAttrDefinition;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.IssuedTo", out theAttrDefinition))
					{
						return Convert.ToString(theAttrDefinition.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.IssuedTo' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				Object theOldValue;
				Boolean ingored = false;
					
				if (!m_attributes.TryGetValue(DigitalCertificate.IssuedToSchemaName, out theOldValue))
				{
					AomAttribute theAttrDefinition;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.IssuedTo", out theAttrDefinition))
					{
						theOldValue = Convert.ToString(theAttrDefinition.Default);
						ingored = true;
					}
				}

				PropertyArgs theArgs = new PropertyArgs(this, DigitalCertificate.IssuedToSchemaName, true, value, theOldValue, ingored);

				OnChanging(this, theArgs);
				// IssuedTo has no range or format check; whatever string is given is stored.
				m_attributes[DigitalCertificate.IssuedToSchemaName] = value;
				Manager theTransactionManager = TransactionManager;

				try
				{
					if (theTransactionManager != null)
					{
						theTransactionManager.BeginTransaction();
					}

					theArgs.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, theArgs);
					OnPropertyChanged(DigitalCertificate.IssuedToSchemaName);
					if (theTransactionManager != null)
					{
						theTransactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (theTransactionManager != null)
						{
							theTransactionManager.Undo();
						}
					}
					else
					{
						if (theTransactionManager != null)
						{
							theTransactionManager.Rollback();
						}
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Returns the Xml property inherited from the base, so printing an instance gives its Xml
		/// text.
		/// </summary>
		public override String ToString()
		{
			return this.Xml;
		}
	} //class DigitalCertificate
} // namespace Teltero.AM
