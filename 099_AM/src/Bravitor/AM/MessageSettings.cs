/*
 * Holds message and dialog settings as an AomObject: captions, bodies, sizes, flags, a wait time,
 * a delay, a frequency enum and one child object. Their values live in the inherited m_attributes,
 * m_enums and m_objects dictionaries, keyed by the SchemaName constants at the end of the class.
 * Each scalar or enum getter returns the value stored on the instance when there is one, otherwise
 * the value declared in AMSchema.Definition.Static, and throws when the schema has no entry. Each
 * setter validates where the code has a rule, works out the previous value, raises OnChanging and
 * stores the new value. It then raises OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager exists, calling Undo for business-rule violations and Rollback for other
 * failures before rethrowing. Instances come from ManufactureInstance, which can hand off to a
 * subclass registered through the static SubClassAssembly and SubClassName fields and calls Reset
 * on each instance it returns.
 */
namespace Bravitor.AM
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Reflection;
	using System.Xml;
	using System.Xml.Serialization;
	
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Generic;
	using AomObject = ValroTro.Aom.Generic.AomObject;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Transactions;
	

	/// <summary>
	/// Marked Serializable. AomXmlClass binds the class to the schema name "AM.MessageSettings",
	/// the same text returned by AomSchemaClassName and held in AomStaticSchemaClassName, so
	/// changing one of the three alone leaves them out of step.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.MessageSettings")]
	public class MessageSettings : AomObject
	{


		#region Constructors and static factory methods

		/// <summary>
		/// Constructor. Protected. Use the ManufactureInstance static factory method to create a new instance.
		/// </summary>
		protected MessageSettings()
			: base() { }
	
		/// <summary>
		/// Static Factory. When class is sub-classed to implement a non-abstract class, then the
		/// SubClassAssembly will be used. SubClassAssembly is normally set by a static initializer
		/// in the subclass assembly.
		/// </summary>
		public static new MessageSettings ManufactureInstance()
		{
			// ret is assigned on both branches below. The null check that follows covers both
			// paths, but it can only trigger on the subclass path, where the cast may fail.
			MessageSettings ret;
			// The subclass path runs only when an assembly is registered and the name is neither
			// null nor empty. The null test comes first, so a null name never reaches .Length, and
			// an assembly with an empty name falls through to the plain constructor.
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				// Finds the subclass by its full name inside the registered assembly.
				// Assembly.GetType(string) returns null when the assembly has no type with that
				// name.
				Type subclass = SubClassAssembly.GetType(SubClassName);
				// Calls the subclass's static ManufactureInstance through reflection with a null
				// target and no arguments. The "as" cast gives null instead of throwing when the
				// result is not a MessageSettings, which sends that case to the error below.
				ret = subclass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as MessageSettings;
			}
			else
			{
				// Direct path. The protected constructor is reachable because this code is inside
				// the class itself.
				ret = new MessageSettings();
			}
	
			// Only the subclass path can arrive here with null: either the subclass factory
			// returned null or its result did not cast to MessageSettings.
			if (ret == null)
			{
				// Thrown before Reset runs, so the caller never receives an instance that skipped
				// Reset.
				throw new AomApplicationException("ERROR: Failed to create an instance of class MessageSettings");
			}
	
			// Reset is applied on both paths, after any subclass factory has returned and before
			// the caller sees the instance.
			ret.Reset();
	
			// The declared return type is MessageSettings even when the runtime type is the
			// registered subclass.
			return ret;
		}

		#endregion Constructors and static factory methods


		#region Public AomObject overridden properties


		/// <summary>
		/// Aom Schema Full class name.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// Fixed text that matches the AomXmlClass name and AomStaticSchemaClassName. The
			// getters and setters below build their schema keys from this same text plus a dot and
			// the property name.
			get
			{
				return "AM.MessageSettings";
			}
		}
	
	
		/// <summary>
		/// Aom Schema Definition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// Every instance reports the shared AMSchema.Definition. The properties below read
			// their defaults from AMSchema.Definition.Static directly, not through this override.
			get
			{
				return AMSchema.Definition;
			}
		}


		#endregion Public AomObject overridden properties


		#region Public properties

		/// <summary>
		/// Boolean setting. Reads check m_attributes first and fall back to the schema default.
		/// Writes follow the change-event and transaction sequence that all setters in this class
		/// share, explained in most detail here.
		/// </summary>
		[AomXmlAttribute]
		public bool DisplayInitialWarningMessage
		{
			// The getter never writes. Reading a value that was never set returns the schema
			// default every time without storing it, so a read adds no entry to m_attributes.
			get
			{
				// Getter Actions

				object fieldValue = null;
				// Stored values go through Convert.ToBoolean. A boxed bool comes back unchanged,
				// the strings "True" and "false" parse without regard to case, numeric 0 gives
				// false and any other number gives true, and null gives false. A string such as
				// "yes" throws FormatException.
				if (m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out fieldValue))
				{
					return Convert.ToBoolean(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// The fallback key is "AM.MessageSettings." plus the property name, written out as
				// a literal rather than built from DisplayInitialWarningMessageSchemaName.
				// Renaming one therefore does not rename the other.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.DisplayInitialWarningMessage", out aomAttribute))
				{
					// Convert.ToBoolean maps a null Default to false, so a schema entry without a
					// default reads as false.
					return Convert.ToBoolean(aomAttribute.Default);
				}

				// Reached only when neither the instance nor the static schema has the key. The
				// getter has no hard-coded fallback value of its own.
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.DisplayInitialWarningMessage' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// No validation comes before the events, so any bool is accepted.
			set
			{
				// fieldValue becomes the previous value reported to listeners: the stored value
				// when there is one, else the schema default, else null. isInitialized is true
				// only in the middle case, where the old value comes from the schema default and
				// not from storage.
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.DisplayInitialWarningMessage", out aomAttribute))
					{
						fieldValue = Convert.ToBoolean(aomAttribute.Default);
						isInitialized = true;
					}
				}
				// PropertyArgs carries this object, the key, a true flag, the new value, the
				// previous value and isInitialized. The same instance goes to both OnChanging and
				// OnChanged, with its Type set to Change between the two calls.
				PropertyArgs args = new PropertyArgs(this, DisplayInitialWarningMessageSchemaName, true, value, fieldValue, isInitialized);

				// OnChanging runs before the dictionary is touched and outside the try block. If
				// it throws, the stored value stays as it was and neither Undo nor Rollback is
				// called.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[DisplayInitialWarningMessageSchemaName] = value;

				// The new value is already in m_attributes at this point. TransactionManager is
				// read once into a local, so begin, commit, undo and rollback all use the same
				// manager (or null). The transaction starts after the write and spans only the
				// notifications.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						// Without a manager the events below still fire and exceptions still
						// propagate. Only the begin, commit, undo and rollback calls are skipped.
						transactionManager.BeginTransaction();
					}
					// This is set after OnChanging has run, so OnChanging handlers saw the args
					// before this assignment and OnChanged handlers see it after.
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					// OnChanged receives the full PropertyArgs. OnPropertyChanged then receives
					// only the key string, which here is the same text as the property name.
					OnPropertyChanged(DisplayInitialWarningMessageSchemaName);

					if (transactionManager != null)
					{
						// Commit is reached only when both notifications return without throwing.
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Exceptions are split into two kinds: AomBusinessRuleViolationException leads
					// to Undo, and any other exception leads to Rollback.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							// This covers a business-rule violation raised by an OnChanged or
							// OnPropertyChanged handler, or by Commit, since all three sit inside
							// the try.
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							// Covers every other failure, including one from BeginTransaction or
							// Commit.
							transactionManager.Rollback();
						}
					}
					// The caught exception is rethrown after cleanup, so the caller still sees the
					// failure. Without a manager, rethrowing is all the catch block does.
					throw e;
				}
			}
		}

		/// <summary>
		/// Boolean flag, stored and defaulted in the same way as DisplayInitialWarningMessage. Its
		/// m_attributes key is "CloseApplication", and its schema key adds the
		/// "AM.MessageSettings." prefix.
		/// </summary>
		[AomXmlAttribute]
		public bool CloseApplication
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				// Example: after CloseApplication = true the entry is a boxed true and this branch
				// returns true. Before any set, the branch is skipped and the schema default is
				// used.
				if (m_attributes.TryGetValue(CloseApplicationSchemaName, out fieldValue))
				{
					return Convert.ToBoolean(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.CloseApplication", out aomAttribute))
				{
					return Convert.ToBoolean(aomAttribute.Default);
				}

				// The message names the exact schema key, which points to the literal that did not
				// match the schema definition.
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.CloseApplication' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				// When a value is already stored, fieldValue holds it and isInitialized stays
				// false.
				if (!m_attributes.TryGetValue(CloseApplicationSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.CloseApplication", out aomAttribute))
					{
						fieldValue = Convert.ToBoolean(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, CloseApplicationSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[CloseApplicationSchemaName] = value;

				// Same transaction pattern as DisplayInitialWarningMessage: the write to
				// m_attributes comes before BeginTransaction.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(CloseApplicationSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Boolean flag with the same lookup order: stored value, then schema default, then
		/// ApplicationException.
		/// </summary>
		[AomXmlAttribute]
		public bool TerminateApplication
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(TerminateApplicationSchemaName, out fieldValue))
				{
					return Convert.ToBoolean(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// Consulted on every read that finds no stored value. The schema default is never
				// cached into m_attributes.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TerminateApplication", out aomAttribute))
				{
					return Convert.ToBoolean(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TerminateApplication' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(TerminateApplicationSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TerminateApplication", out aomAttribute))
					{
						fieldValue = Convert.ToBoolean(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TerminateApplicationSchemaName, true, value, fieldValue, isInitialized);

				// Listeners hear of the change before it is stored, along with the previous value
				// computed just above. For a first write that is the schema default; for later
				// writes it is the last stored value.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[TerminateApplicationSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(TerminateApplicationSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// A business-rule violation here ends in Undo rather than Rollback, and the
					// exception still reaches whoever set TerminateApplication.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer setting with an inclusive range of 2 to 120, enforced only by the setter. Reads
		/// are not range-checked, so a stored value or schema default outside that range is
		/// returned as it is.
		/// </summary>
		[AomXmlAttribute]
		public int WaitTime
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(WaitTimeSchemaName, out fieldValue))
				{
					// Convert.ToInt32 accepts numeric strings and other numeric types. "45"
					// becomes 45, a double 2.5 rounds to even and gives 2 while 3.5 gives 4, null
					// gives 0, and "abc" throws FormatException.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.WaitTime", out aomAttribute))
				{
					// The schema default goes through the same conversion, so a null default reads
					// as 0 even though the setter would reject 0.
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.WaitTime' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Range check: 1 and 121 are rejected, 2 and 120 are accepted. It runs before the
				// previous value is computed and before OnChanging, so a rejected value fires no
				// events, changes nothing and starts no transaction.
				if ((value<2 || value>120))
				{
					// The exception is built from this object, the key and the rejected value.
					AomMinMaxValueOutOfRangeException exception = new AomMinMaxValueOutOfRangeException(this, WaitTimeSchemaName, value);
					throw exception;
				}

				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(WaitTimeSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.WaitTime", out aomAttribute))
					{
						// The previous value reported to listeners comes from the schema default,
						// and it is not range-checked.
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				// The boxed int passed as the new value has already passed the range check.
				PropertyArgs args = new PropertyArgs(this, WaitTimeSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[WaitTimeSchemaName] = value;

				// Range validation sits outside the transaction; only the notifications run inside
				// it.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(WaitTimeSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String setting. The getter reads the entry with Convert.ToString on an object, so
		/// setting null stores a null entry that later reads back as an empty string, not null. No
		/// length or content rule is applied on write.
		/// </summary>
		[AomXmlAttribute]
		public string AccessDeniedMessageCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(AccessDeniedMessageCaptionSchemaName, out fieldValue))
				{
					// Convert.ToString(object) returns a string unchanged, the text form of any
					// other type, and String.Empty for null.
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageCaption", out aomAttribute))
				{
					// A schema entry whose Default is null therefore reads as an empty string.
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				// The previous value passed to listeners keeps the raw stored object, and only
				// schema defaults are converted. A stored null is therefore reported as null, not
				// as an empty string.
				if (!m_attributes.TryGetValue(AccessDeniedMessageCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				// The new value is passed to listeners exactly as given, null included.
				PropertyArgs args = new PropertyArgs(this, AccessDeniedMessageCaptionSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[AccessDeniedMessageCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(AccessDeniedMessageCaptionSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String setting keyed by "AccessDeniedMessageBody", with the same null-to-empty read
		/// behaviour as AccessDeniedMessageCaption.
		/// </summary>
		[AomXmlAttribute]
		public string AccessDeniedMessageBody
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(AccessDeniedMessageBodySchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// Consulted only when the instance has no entry. An entry holding null or any text
				// still takes precedence over the schema default.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageBody", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(AccessDeniedMessageBodySchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageBody", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, AccessDeniedMessageBodySchemaName, true, value, fieldValue, isInitialized);

				// OnChanging handlers see the body before it is stored and can stop the write by
				// throwing.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[AccessDeniedMessageBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(AccessDeniedMessageBodySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Both branches end in the rethrow below, so the setter never swallows an
					// error.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer dimension with no range check in its setter. Zero and negative values are stored
		/// and notified like any other value.
		/// </summary>
		[AomXmlAttribute]
		public int AccessDeniedMessageHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(AccessDeniedMessageHeightSchemaName, out fieldValue))
				{
					// Example: a boxed 300 in the entry returns 300, and a string "300" in the
					// entry also returns 300 through Convert.ToInt32.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageHeight", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(AccessDeniedMessageHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageHeight", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				// Both the new int and the previous value are boxed into PropertyArgs.
				PropertyArgs args = new PropertyArgs(this, AccessDeniedMessageHeightSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[AccessDeniedMessageHeightSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(AccessDeniedMessageHeightSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer dimension paired in name with AccessDeniedMessageHeight. The two are stored
		/// under separate keys and set independently, and nothing here ties one to the other.
		/// </summary>
		[AomXmlAttribute]
		public int AccessDeniedMessageWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(AccessDeniedMessageWidthSchemaName, out fieldValue))
				{
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// The fallback literal ends in "Width" and has to stay in step with
				// AccessDeniedMessageWidthSchemaName and the schema definition.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(AccessDeniedMessageWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageWidth", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, AccessDeniedMessageWidthSchemaName, true, value, fieldValue, isInitialized);

				// The store follows this call, so a handler that reads AccessDeniedMessageWidth
				// during OnChanging still gets the old width.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[AccessDeniedMessageWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					// By this point the store has happened, so an OnChanged handler that reads
					// AccessDeniedMessageWidth gets the new width.
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(AccessDeniedMessageWidthSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String setting under the key "AccessRestrictedMessageCaption", read and written by the
		/// same string rules as the access-denied caption.
		/// </summary>
		[AomXmlAttribute]
		public string AccessRestrictedMessageCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				// TryGetValue tells an absent key apart from a key holding null. An absent key
				// falls through to the schema; a key holding null returns an empty string.
				if (m_attributes.TryGetValue(AccessRestrictedMessageCaptionSchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageCaption", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(AccessRestrictedMessageCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				// The raw previous object and the new string are passed without conversion.
				PropertyArgs args = new PropertyArgs(this, AccessRestrictedMessageCaptionSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[AccessRestrictedMessageCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(AccessRestrictedMessageCaptionSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Which cleanup runs depends only on the exception type, not on which call
					// raised it.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String setting for the restricted-message body. Convert.ToString maps null to an empty
		/// string on both the stored and the default path, so the getter never returns null.
		/// </summary>
		[AomXmlAttribute]
		public string AccessRestrictedMessageBody
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(AccessRestrictedMessageBodySchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageBody", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(AccessRestrictedMessageBodySchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageBody", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, AccessRestrictedMessageBodySchemaName, true, value, fieldValue, isInitialized);

				// OnChanging is raised even when the new text equals the current text, because the
				// setter does not compare values before notifying.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[AccessRestrictedMessageBodySchemaName] = value;

				// Setting the same text twice therefore stores it twice and, with a manager
				// present, begins and commits two transactions.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(AccessRestrictedMessageBodySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer dimension without range validation. Convert.ToInt32 decides what comes back from
		/// storage or from the schema default.
		/// </summary>
		[AomXmlAttribute]
		public int AccessRestrictedMessageHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(AccessRestrictedMessageHeightSchemaName, out fieldValue))
				{
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageHeight", out aomAttribute))
				{
					// A default given as text such as "200" reads as 200. A non-numeric default
					// throws FormatException on every read that finds no stored value.
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(AccessRestrictedMessageHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageHeight", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, AccessRestrictedMessageHeightSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[AccessRestrictedMessageHeightSchemaName] = value;

				// As with the other setters, the height is already stored when the manager is
				// read.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(AccessRestrictedMessageHeightSchemaName);

					if (transactionManager != null)
					{
						// With no manager attached, Commit is skipped and the value stays stored.
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer dimension. Like the other width settings it accepts any int, so widths such as 0
		/// or -1 are stored unchanged.
		/// </summary>
		[AomXmlAttribute]
		public int AccessRestrictedMessageWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(AccessRestrictedMessageWidthSchemaName, out fieldValue))
				{
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(AccessRestrictedMessageWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageWidth", out aomAttribute))
					{
						// Converting the default can throw OverflowException for a value outside
						// the int range, for example a long default of 3000000000, so the setter
						// fails before OnChanging.
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, AccessRestrictedMessageWidthSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[AccessRestrictedMessageWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(AccessRestrictedMessageWidthSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// The Undo and Rollback calls depend on a manager being present; without one,
					// the width written before the transaction stays stored whichever exception
					// occurs.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String caption for the limits-exceeded message, stored under
		/// "ApplicationLimitsExceededMessageCaption".
		/// </summary>
		[AomXmlAttribute]
		public string ApplicationLimitsExceededMessageCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageCaptionSchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// The schema key is the class schema name, a dot and the property name, here
				// "AM.MessageSettings.ApplicationLimitsExceededMessageCaption".
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ApplicationLimitsExceededMessageCaptionSchemaName, true, value, fieldValue, isInitialized);

				// A throwing OnChanging handler vetoes the write: no dictionary change, no
				// transaction and no OnChanged.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[ApplicationLimitsExceededMessageCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ApplicationLimitsExceededMessageCaptionSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// A business-rule violation during notification leads to Undo; anything else
					// leads to Rollback.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String body for the limits-exceeded message, with the same read and write rules as its
		/// caption.
		/// </summary>
		[AomXmlAttribute]
		public string ApplicationLimitsExceededMessageBody
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageBodySchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBody", out aomAttribute))
				{
					// Returns an empty string when the schema default is null.
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageBodySchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBody", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ApplicationLimitsExceededMessageBodySchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[ApplicationLimitsExceededMessageBodySchemaName] = value;

				// TransactionManager is read afresh on each set, so a manager attached between two
				// sets is used from the next set on.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ApplicationLimitsExceededMessageBodySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer height for the limits-exceeded message, with no range check in the setter.
		/// </summary>
		[AomXmlAttribute]
		public int ApplicationLimitsExceededMessageHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageHeightSchemaName, out fieldValue))
				{
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageHeight", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageHeight", out aomAttribute))
					{
						// Without a stored value, the schema default is converted here only to
						// build the previous value for listeners. It is never written to
						// m_attributes.
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ApplicationLimitsExceededMessageHeightSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[ApplicationLimitsExceededMessageHeightSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					// Marks the shared args as a change just before OnChanged receives them.
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ApplicationLimitsExceededMessageHeightSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer width for the limits-exceeded message, stored and defaulted like the other width
		/// settings.
		/// </summary>
		[AomXmlAttribute]
		public int ApplicationLimitsExceededMessageWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageWidthSchemaName, out fieldValue))
				{
					// A boxed int written by the setter comes straight back through this
					// conversion.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageWidth", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ApplicationLimitsExceededMessageWidthSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[ApplicationLimitsExceededMessageWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ApplicationLimitsExceededMessageWidthSchemaName);

					if (transactionManager != null)
					{
						// Commit follows both notifications, so a throwing handler prevents it.
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String caption for the time-limits warning, under the key
		/// "TimeLimitsWarningMessageCaption". Reads never return null, and writes accept any
		/// string, null included.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsWarningMessageCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageCaptionSchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// Like every fallback lookup in this class, this one uses
				// AMSchema.Definition.Static directly rather than the AomSchemaDefinition
				// property, so a subclass that overrides AomSchemaDefinition does not change where
				// these defaults come from.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageCaption", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TimeLimitsWarningMessageCaptionSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[TimeLimitsWarningMessageCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					// The args object given to OnChanging is the same instance now marked as a
					// change and given to OnChanged, so a handler that keeps a reference to it
					// sees this update.
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsWarningMessageCaptionSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String body for the time-limits warning.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsWarningMessageBody
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageBodySchemaName, out fieldValue))
				{
					// Example: after the body is set to "Limit near", the entry holds that string
					// and it comes back unchanged. Setting the body to null afterwards makes this
					// line return an empty string.
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBody", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageBodySchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBody", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TimeLimitsWarningMessageBodySchemaName, true, value, fieldValue, isInitialized);

				// A veto from OnChanging leaves the previous body in place and raises no
				// OnChanged.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[TimeLimitsWarningMessageBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsWarningMessageBodySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							// Commit sits inside the same try, so a rule violation raised while
							// committing is handled the same way as one raised by a handler.
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer height for the time-limits warning. The setter accepts any int.
		/// </summary>
		[AomXmlAttribute]
		public int TimeLimitsWarningMessageHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageHeightSchemaName, out fieldValue))
				{
					// A value written by the setter is a boxed int, so for it this conversion is a
					// plain unboxing. Other numeric or string types in the entry are converted.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageHeight", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageHeight", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TimeLimitsWarningMessageHeightSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[TimeLimitsWarningMessageHeightSchemaName] = value;

				// The manager may be null. The notifications then run without a transaction, and
				// after a failure the catch block only rethrows.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsWarningMessageHeightSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer width for the time-limits warning.
		/// </summary>
		[AomXmlAttribute]
		public int TimeLimitsWarningMessageWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageWidthSchemaName, out fieldValue))
				{
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// When this lookup also fails, the getter throws rather than returning 0, so a
				// missing schema entry shows up on the first read.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageWidth", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TimeLimitsWarningMessageWidthSchemaName, true, value, fieldValue, isInitialized);

				// The store follows this call, so OnChanging handlers that read this property get
				// the old width.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[TimeLimitsWarningMessageWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsWarningMessageWidthSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// The classification uses an "is" test, so subclasses of
					// AomBusinessRuleViolationException also lead to Undo.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String caption for the time-limits-denied message.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsDeniedMessageCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(TimeLimitsDeniedMessageCaptionSchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageCaption", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				// When an entry exists, its raw object becomes the previous value, and
				// isInitialized stays false because the schema branch is skipped.
				if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TimeLimitsDeniedMessageCaptionSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[TimeLimitsDeniedMessageCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsDeniedMessageCaptionSchemaName);

					if (transactionManager != null)
					{
						// Once Commit returns, the set is complete; nothing later in the setter
						// undoes the change.
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String body for the time-limits-denied message.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsDeniedMessageBody
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(TimeLimitsDeniedMessageBodySchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// The fallback is evaluated on every read, so two reads with no stored body each
				// consult the static schema.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBody", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageBodySchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBody", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TimeLimitsDeniedMessageBodySchemaName, true, value, fieldValue, isInitialized);

				// Runs before the body is stored, with the previous body or schema default in the
				// args.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[TimeLimitsDeniedMessageBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsDeniedMessageBodySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Any exception other than AomBusinessRuleViolationException ends in Rollback,
					// including one from BeginTransaction.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer height for the time-limits-denied message.
		/// </summary>
		[AomXmlAttribute]
		public int TimeLimitsDeniedMessageHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(TimeLimitsDeniedMessageHeightSchemaName, out fieldValue))
				{
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageHeight", out aomAttribute))
				{
					// A default of type double such as 150.0 converts to 150.
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageHeight", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TimeLimitsDeniedMessageHeightSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[TimeLimitsDeniedMessageHeightSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						// BeginTransaction runs after the height is stored, so the store is not
						// part of the transaction's call sequence.
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsDeniedMessageHeightSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer width for the time-limits-denied message, with no range rule.
		/// </summary>
		[AomXmlAttribute]
		public int TimeLimitsDeniedMessageWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(TimeLimitsDeniedMessageWidthSchemaName, out fieldValue))
				{
					// Stored values win over the schema default, even a stored 0.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageWidth", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TimeLimitsDeniedMessageWidthSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[TimeLimitsDeniedMessageWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					// The same args instance is reused; only its Type changes before OnChanged.
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsDeniedMessageWidthSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String caption for the self-authorization message.
		/// </summary>
		[AomXmlAttribute]
		public string SelfAuthorizationMessageCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfAuthorizationMessageCaptionSchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// The fallback literal carries the full schema key,
				// "AM.MessageSettings.SelfAuthorizationMessageCaption".
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageCaption", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationMessageCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationMessageCaptionSchemaName, true, value, fieldValue, isInitialized);

				// A handler that throws here keeps the old caption and skips the transaction
				// entirely.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfAuthorizationMessageCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationMessageCaptionSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Either branch ends in the rethrow, so the caller sees every failure from the
					// notification phase.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String body for the self-authorization message.
		/// </summary>
		[AomXmlAttribute]
		public string SelfAuthorizationMessageBody
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfAuthorizationMessageBodySchemaName, out fieldValue))
				{
					// Never returns null: a null entry gives an empty string.
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageBody", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationMessageBodySchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageBody", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationMessageBodySchemaName, true, value, fieldValue, isInitialized);

				// OnChanging gets the previous body, which is the schema default when no body was
				// stored yet.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfAuthorizationMessageBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationMessageBodySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// A business-rule violation leads to Undo and leaves the caller to decide what
					// happens next, since the exception is rethrown.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer height for the self-authorization message. The setter has no range check.
		/// </summary>
		[AomXmlAttribute]
		public int SelfAuthorizationMessageHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfAuthorizationMessageHeightSchemaName, out fieldValue))
				{
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageHeight", out aomAttribute))
				{
					// Converts the schema default the same way as a stored value; a null default
					// gives 0.
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationMessageHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageHeight", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationMessageHeightSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfAuthorizationMessageHeightSchemaName] = value;

				// The height is already stored by the time the manager is read.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationMessageHeightSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer width for the self-authorization message.
		/// </summary>
		[AomXmlAttribute]
		public int SelfAuthorizationMessageWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfAuthorizationMessageWidthSchemaName, out fieldValue))
				{
					// Example: an entry holding the string "420" returns 420.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationMessageWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageWidth", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationMessageWidthSchemaName, true, value, fieldValue, isInitialized);

				// Raised for every set, even when the width is unchanged.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfAuthorizationMessageWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationMessageWidthSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Exceptions from OnChanged, OnPropertyChanged or Commit all pass through this
					// test.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String caption for the self-authorization response.
		/// </summary>
		[AomXmlAttribute]
		public string SelfAuthorizationResponseCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfAuthorizationResponseCaptionSchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// Missing from both the instance and the schema, the caption throws below instead
				// of returning an empty string.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseCaption", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationResponseCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationResponseCaptionSchemaName, true, value, fieldValue, isInitialized);

				// OnChanging sees the new caption before m_attributes does.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfAuthorizationResponseCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationResponseCaptionSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// The "is" test also matches subclasses of the rule-violation exception.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String body for the self-authorization response.
		/// </summary>
		[AomXmlAttribute]
		public string SelfAuthorizationResponseBody
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfAuthorizationResponseBodySchemaName, out fieldValue))
				{
					// Stored null and absent key differ here: the first returns an empty string,
					// the second reads the schema default.
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseBody", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationResponseBodySchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseBody", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationResponseBodySchemaName, true, value, fieldValue, isInitialized);

				// A throwing handler leaves the previous body in place.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfAuthorizationResponseBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationResponseBodySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// The same cleanup and rethrow as in every other setter.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer height for the self-authorization response.
		/// </summary>
		[AomXmlAttribute]
		public int SelfAuthorizationResponseHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfAuthorizationResponseHeightSchemaName, out fieldValue))
				{
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseHeight", out aomAttribute))
				{
					// A schema default that is not numeric throws FormatException on each read
					// without a stored value.
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationResponseHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseHeight", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationResponseHeightSchemaName, true, value, fieldValue, isInitialized);

				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfAuthorizationResponseHeightSchemaName] = value;

				// Read per set; the manager can differ between two sets on the same instance.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationResponseHeightSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer width for the self-authorization response.
		/// </summary>
		[AomXmlAttribute]
		public int SelfAuthorizationResponseWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfAuthorizationResponseWidthSchemaName, out fieldValue))
				{
					// A long entry beyond the int range throws OverflowException here.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationResponseWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseWidth", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationResponseWidthSchemaName, true, value, fieldValue, isInitialized);

				// Previous width or schema default is in args for the handler to compare against.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfAuthorizationResponseWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationResponseWidthSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// After Undo or Rollback the same exception is rethrown.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Boolean flag named ANACMessageBoxEnabled, stored and defaulted like the other boolean
		/// settings.
		/// </summary>
		[AomXmlAttribute]
		public bool ANACMessageBoxEnabled
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(ANACMessageBoxEnabledSchemaName, out fieldValue))
				{
					// Example: an entry holding the string "TRUE" returns true, since the parse
					// ignores case; an entry holding 0 returns false.
					return Convert.ToBoolean(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxEnabled", out aomAttribute))
				{
					return Convert.ToBoolean(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(ANACMessageBoxEnabledSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxEnabled", out aomAttribute))
					{
						fieldValue = Convert.ToBoolean(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ANACMessageBoxEnabledSchemaName, true, value, fieldValue, isInitialized);

				// The new flag is not compared with the current one, so setting the same flag
				// again still notifies.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[ANACMessageBoxEnabledSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ANACMessageBoxEnabledSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Undo for rule violations, Rollback for all others, then rethrow.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer setting whose setter rejects only negative values; there is no upper bound, so 0
		/// and int.MaxValue are both accepted.
		/// </summary>
		[AomXmlAttribute]
		public int ANACMessageDelayBetweenMessageBoxes
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(ANACMessageDelayBetweenMessageBoxesSchemaName, out fieldValue))
				{
					// Reads are not checked against the lower bound, so a negative value in the
					// entry or in the schema default is returned as is.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Example: -1 throws AomMinValueOutOfRangeException, while 0 passes. The check
				// runs before any event, so a rejected value leaves the stored value untouched.
				if ((value<0))
				{
					// Built from this object, the key and the rejected value, like the min-max
					// exception used by WaitTime.
					AomMinValueOutOfRangeException exception = new AomMinValueOutOfRangeException(this, ANACMessageDelayBetweenMessageBoxesSchemaName, value);
					throw exception;
				}

				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(ANACMessageDelayBetweenMessageBoxesSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ANACMessageDelayBetweenMessageBoxesSchemaName, true, value, fieldValue, isInitialized);

				// Only values that passed the lower-bound check reach OnChanging.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[ANACMessageDelayBetweenMessageBoxesSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ANACMessageDelayBetweenMessageBoxesSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Validation failures never reach this catch, because they are thrown before
					// the try.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String caption whose key begins with ANAC, following the same string rules as the other
		/// captions.
		/// </summary>
		[AomXmlAttribute]
		public string ANACMessageBoxCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(ANACMessageBoxCaptionSchemaName, out fieldValue))
				{
					// An entry holding null returns an empty string.
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxCaption", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(ANACMessageBoxCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ANACMessageBoxCaptionSchemaName, true, value, fieldValue, isInitialized);

				// The caption is stored after this call returns.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[ANACMessageBoxCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ANACMessageBoxCaptionSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Same exception classification as the other setters.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String body whose key begins with ANAC.
		/// </summary>
		[AomXmlAttribute]
		public string ANACMessageBoxBody
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(ANACMessageBoxBodySchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxBody", out aomAttribute))
				{
					// The schema default is used only while no body is stored.
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(ANACMessageBoxBodySchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxBody", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ANACMessageBoxBodySchemaName, true, value, fieldValue, isInitialized);

				// A veto here keeps the previous body.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[ANACMessageBoxBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ANACMessageBoxBodySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// A rule violation raised during the notifications leads to Undo.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer height whose key begins with ANAC; any int is accepted on write.
		/// </summary>
		[AomXmlAttribute]
		public int ANACMessageBoxHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(ANACMessageBoxHeightSchemaName, out fieldValue))
				{
					// Converts whatever the entry holds with Convert.ToInt32.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxHeight", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(ANACMessageBoxHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxHeight", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ANACMessageBoxHeightSchemaName, true, value, fieldValue, isInitialized);

				// Notified with the previous height, which is the schema default until the first
				// set.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[ANACMessageBoxHeightSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ANACMessageBoxHeightSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer width whose key begins with ANAC; any int is accepted on write.
		/// </summary>
		[AomXmlAttribute]
		public int ANACMessageBoxWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(ANACMessageBoxWidthSchemaName, out fieldValue))
				{
					// A null entry reads as 0.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(ANACMessageBoxWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxWidth", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ANACMessageBoxWidthSchemaName, true, value, fieldValue, isInitialized);

				// Runs before the width is stored, outside the try block.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[ANACMessageBoxWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ANACMessageBoxWidthSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String caption for self-elevation.
		/// </summary>
		[AomXmlAttribute]
		public string SelfElevationCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfElevationCaptionSchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// Falls back to the static schema default when the instance has no caption.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationCaption", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfElevationCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfElevationCaptionSchemaName, true, value, fieldValue, isInitialized);

				// The caption stored after this call is exactly the value given, null included.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfElevationCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfElevationCaptionSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Rethrown after cleanup in both branches.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String message text for self-elevation.
		/// </summary>
		[AomXmlAttribute]
		public string SelfElevationMessage
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfElevationMessageSchemaName, out fieldValue))
				{
					// The getter never returns null.
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationMessage", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationMessage' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfElevationMessageSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationMessage", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfElevationMessageSchemaName, true, value, fieldValue, isInitialized);

				// The previous message in args is the raw stored object, which may be null.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfElevationMessageSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfElevationMessageSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Undo for rule violations, Rollback otherwise.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String setting for the self-elevation context menu text.
		/// </summary>
		[AomXmlAttribute]
		public string SelfElevationContextMenuText
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfElevationContextMenuTextSchemaName, out fieldValue))
				{
					// An empty or null entry returns an empty string rather than the schema
					// default, because the key exists.
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationContextMenuText", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationContextMenuText' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfElevationContextMenuTextSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationContextMenuText", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfElevationContextMenuTextSchemaName, true, value, fieldValue, isInitialized);

				// A throwing OnChanging handler keeps the old text.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfElevationContextMenuTextSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfElevationContextMenuTextSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Cleanup depends only on the exception type.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Boolean flag SelfElevationRequiresReason, stored and defaulted like the other boolean
		/// settings.
		/// </summary>
		[AomXmlAttribute]
		public bool SelfElevationRequiresReason
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfElevationRequiresReasonSchemaName, out fieldValue))
				{
					// A string "1" in the entry throws FormatException, since Convert.ToBoolean
					// parses only "True" and "False" text.
					return Convert.ToBoolean(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationRequiresReason", out aomAttribute))
				{
					return Convert.ToBoolean(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationRequiresReason' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfElevationRequiresReasonSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationRequiresReason", out aomAttribute))
					{
						fieldValue = Convert.ToBoolean(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfElevationRequiresReasonSchemaName, true, value, fieldValue, isInitialized);

				// A repeat of the current flag still raises OnChanging.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfElevationRequiresReasonSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfElevationRequiresReasonSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// The flag stays written whichever cleanup path is taken unless the manager's
					// Undo or Rollback restores it.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer height for the self-elevation dialog, with no range check.
		/// </summary>
		[AomXmlAttribute]
		public int SelfElevationDialogHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfElevationDialogHeightSchemaName, out fieldValue))
				{
					// The stored height wins over the schema default.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogHeight", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationDialogHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfElevationDialogHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogHeight", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfElevationDialogHeightSchemaName, true, value, fieldValue, isInitialized);

				// The height is stored after this call.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfElevationDialogHeightSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfElevationDialogHeightSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer width for the self-elevation dialog, with no range check.
		/// </summary>
		[AomXmlAttribute]
		public int SelfElevationDialogWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(SelfElevationDialogWidthSchemaName, out fieldValue))
				{
					// A null entry reads as 0.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationDialogWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(SelfElevationDialogWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogWidth", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfElevationDialogWidthSchemaName, true, value, fieldValue, isInitialized);

				// Handlers read the old width through the property during this call.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[SelfElevationDialogWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(SelfElevationDialogWidthSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String caption for the uninstall control.
		/// </summary>
		[AomXmlAttribute]
		public string UninstallControlCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(UninstallControlCaptionSchemaName, out fieldValue))
				{
					// Returns an empty string for a null entry.
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlCaption", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(UninstallControlCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, UninstallControlCaptionSchemaName, true, value, fieldValue, isInitialized);

				// The caption is passed unchanged to listeners.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[UninstallControlCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(UninstallControlCaptionSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Same two-way cleanup before the rethrow.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String message for the uninstall control.
		/// </summary>
		[AomXmlAttribute]
		public string UninstallControlMessage
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(UninstallControlMessageSchemaName, out fieldValue))
				{
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				// Used only when the instance has no message stored.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessage", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlMessage' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(UninstallControlMessageSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessage", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, UninstallControlMessageSchemaName, true, value, fieldValue, isInitialized);

				// A veto here leaves the previous message in place.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[UninstallControlMessageSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(UninstallControlMessageSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer height for the uninstall control message, with any int accepted.
		/// </summary>
		[AomXmlAttribute]
		public int UninstallControlMessageHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(UninstallControlMessageHeightSchemaName, out fieldValue))
				{
					// Convert.ToInt32 on the entry; a value such as "abc" throws FormatException.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageHeight", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(UninstallControlMessageHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageHeight", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, UninstallControlMessageHeightSchemaName, true, value, fieldValue, isInitialized);

				// The previous height in args is the stored value or the schema default.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[UninstallControlMessageHeightSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(UninstallControlMessageHeightSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer width for the uninstall control message, with any int accepted.
		/// </summary>
		[AomXmlAttribute]
		public int UninstallControlMessageWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(UninstallControlMessageWidthSchemaName, out fieldValue))
				{
					// Entries written by the setter are boxed ints.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(UninstallControlMessageWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageWidth", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, UninstallControlMessageWidthSchemaName, true, value, fieldValue, isInitialized);

				// Raised before the store, so a veto keeps the old width.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[UninstallControlMessageWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(UninstallControlMessageWidthSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String caption for the Eventlog control.
		/// </summary>
		[AomXmlAttribute]
		public string EventlogControlCaption
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(EventlogControlCaptionSchemaName, out fieldValue))
				{
					// A null entry returns an empty string.
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlCaption", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.EventlogControlCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(EventlogControlCaptionSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlCaption", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, EventlogControlCaptionSchemaName, true, value, fieldValue, isInitialized);

				// The caption reaches listeners before it is stored.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[EventlogControlCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(EventlogControlCaptionSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// String message for the Eventlog control.
		/// </summary>
		[AomXmlAttribute]
		public string EventlogControlMessage
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(EventlogControlMessageSchemaName, out fieldValue))
				{
					// Stored text takes precedence over the schema default.
					return Convert.ToString(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessage", out aomAttribute))
				{
					return Convert.ToString(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.EventlogControlMessage' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(EventlogControlMessageSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessage", out aomAttribute))
					{
						fieldValue = Convert.ToString(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, EventlogControlMessageSchemaName, true, value, fieldValue, isInitialized);

				// A throwing handler prevents the store.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[EventlogControlMessageSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(EventlogControlMessageSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer height for the Eventlog control message, with no setter range check.
		/// </summary>
		[AomXmlAttribute]
		public int EventlogControlMessageHeight
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(EventlogControlMessageHeightSchemaName, out fieldValue))
				{
					// Example: a boxed 250 returns 250.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessageHeight", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.EventlogControlMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(EventlogControlMessageHeightSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessageHeight", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, EventlogControlMessageHeightSchemaName, true, value, fieldValue, isInitialized);

				// Previous height or schema default goes to listeners.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[EventlogControlMessageHeightSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(EventlogControlMessageHeightSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Integer width for the Eventlog control message, with no setter range check.
		/// </summary>
		[AomXmlAttribute]
		public int EventlogControlMessageWidth
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_attributes.TryGetValue(EventlogControlMessageWidthSchemaName, out fieldValue))
				{
					// A null entry reads as 0.
					return Convert.ToInt32(fieldValue);
				}
				
				AomAttribute aomAttribute = null;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessageWidth", out aomAttribute))
				{
					return Convert.ToInt32(aomAttribute.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.EventlogControlMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object fieldValue = null;
				bool isInitialized = false;
				if (!m_attributes.TryGetValue(EventlogControlMessageWidthSchemaName, out fieldValue))
				{
					AomAttribute aomAttribute = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessageWidth", out aomAttribute))
					{
						fieldValue = Convert.ToInt32(aomAttribute.Default);
						isInitialized = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, EventlogControlMessageWidthSchemaName, true, value, fieldValue, isInitialized);

				// The width is stored after this call returns.
				OnChanging(this, args);


				// Setter Actions
				m_attributes[EventlogControlMessageWidthSchemaName] = value;

				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(EventlogControlMessageWidthSchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Rule violations lead to Undo, others to Rollback, and both rethrow.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Enum setting kept in m_enums rather than m_attributes and marked AomXmlEnum with Type
		/// "Integer". Its default comes from the schema's Enums table through the entry's Value,
		/// not from an attribute Default.
		/// </summary>
		[AomXmlEnum(Type="Integer")]
		public ANACMessageFrequencyType ANACMessageFrequency
		{
			get
			{
				// Getter Actions

				object fieldValue = null;
				if (m_enums.TryGetValue(ANACMessageFrequencySchemaName, out fieldValue))
				{
					// The stored value is turned back into the enum by parsing its ToString text.
					// A stored enum member gives its name, which parses to the same member. A
					// stored number gives a numeric string, which parses to the value with that
					// underlying number, named or not.
					return (ANACMessageFrequencyType) Enum.Parse(typeof(ANACMessageFrequencyType), fieldValue.ToString());
				}
				
				AomEnum aomEnum = null;
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.MessageSettings.ANACMessageFrequency", out aomEnum))
				{
					// The schema value is parsed the same way. Text that is neither a member name
					// nor a number throws ArgumentException.
					return (ANACMessageFrequencyType) Enum.Parse(typeof(ANACMessageFrequencyType), aomEnum.Value.ToString());
				}

				// Unlike the other getters, this message refers to an enum entry, because the
				// lookup above searched the schema's Enums table.
				throw new System.ApplicationException("ERROR: The enum 'AM.MessageSettings.ANACMessageFrequency' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// C# lets an enum variable hold an undefined value such as a cast integer. Whether
				// the value is accepted is decided by ANACMessageFrequencyTypeHelpers.IsValid, and
				// a rejected value throws before any event or storage.
				if(!ANACMessageFrequencyTypeHelpers.IsValid(value))
				{
					// The message appends AllowedValues from the same helper class, and the
					// parameter name given is "value".
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ANACMessageFrequencyTypeHelpers.AllowedValues);
				}

				object fieldValue = null;
				bool isInitialized = false;
				// m_enums is consulted here, so a value stored earlier becomes the previous value;
				// otherwise the schema value is parsed into the enum.
				if (!m_enums.TryGetValue(ANACMessageFrequencySchemaName, out fieldValue))
				{
					AomEnum aomEnum = null;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.MessageSettings.ANACMessageFrequency", out aomEnum))
					{
						// isInitialized is set before parsing. If the parse throws, the exception
						// leaves the setter before OnChanging, with nothing stored.
						isInitialized = true;
						fieldValue = (ANACMessageFrequencyType) Enum.Parse(typeof(ANACMessageFrequencyType), aomEnum.Value.ToString());
					}
				}
				// Unlike in the attribute setters, the previous value here is already an enum
				// member rather than a converted primitive.
				PropertyArgs args = new PropertyArgs(this, ANACMessageFrequencySchemaName, true, value, fieldValue, isInitialized);

				// Raised only for values that passed IsValid.
				OnChanging(this, args);


				// Setter Actions
				m_enums[ANACMessageFrequencySchemaName] = value;

				// The enum is already in m_enums when the manager is read.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Post-Setter Actions

					OnChanged(this, args);
					OnPropertyChanged(ANACMessageFrequencySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Same cleanup rules as the attribute setters.
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Child-object setting kept in m_objects. Browsable(false) hides it from designer property
		/// grids that honour that attribute, and AomXmlObject marks it for the Aom XML layer.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public ApplicationTerminationMessages ApplicationTerminationMessages
		{
			// Lazy getter: the first read with no entry manufactures a new
			// ApplicationTerminationMessages, stores it and subscribes to it, so later reads
			// return that same instance.
			get
			{
				object fieldValue;
				if (this.m_objects.TryGetValue(ApplicationTerminationMessagesSchemaName, out fieldValue))
				{
					// Returns the stored child as it is; a read never replaces an existing child.
					return ((ApplicationTerminationMessages)fieldValue);
				}
				else
				{
					// Calls the child class's own ManufactureInstance, not this class's; the
					// result is checked for null before it is stored.
					ApplicationTerminationMessages ret = ApplicationTerminationMessages.ManufactureInstance();
					// When the factory returns null, nothing is stored or subscribed and null is
					// returned, so the next read calls the factory again.
					if (ret != null)
					{
						this.m_objects[ApplicationTerminationMessagesSchemaName] = ret;
						// Subscription happens only on this lazy-creation path and in the setter.
						// No OnChanging or OnChanged events fire when the getter creates the
						// child.
						this.SubscribeToChildObject(ApplicationTerminationMessagesSchemaName, ret);
					}
					return ret;
				}
			}
			set
			{
				// Consistency checks
				if (value != null && value.IsOwned)
				{
					// A child already owned elsewhere is refused before any event fires. Null
					// passes this check, which is how the child is cleared.
					throw new AomObjectAlreadyOwnedException();
				}

				// Setter Actions
				object oldValue;
				// oldValue comes straight from m_objects and stays null when there is no entry.
				// isInitialized here comes from IsObjectNull for the key, not from a schema
				// lookup.
				bool isInitialized = false;
				this.m_objects.TryGetValue(ApplicationTerminationMessagesSchemaName, out oldValue);
				isInitialized = IsObjectNull(ApplicationTerminationMessagesSchemaName);
				// Same PropertyArgs shape as the scalar setters: the new value, the previous
				// object and the flag above.
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ApplicationTerminationMessagesSchemaName, true, value, oldValue, isInitialized);
				// OnChanging runs before anything is unsubscribed or replaced, so a throwing
				// handler leaves the old child attached.
				OnChanging(this, args);
				// Unsubscribing is called with the schema name only, and only when an old child
				// was stored.
				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(ApplicationTerminationMessagesSchemaName);
				}
				// The value is written even when null, and the key is then removed for null. For
				// null the net result is an absent entry, so the next read takes the lazy-creation
				// path and returns a fresh child instead of null.
				this.m_objects[ApplicationTerminationMessagesSchemaName] = (ApplicationTerminationMessages)value;
				if (value == null)
				{
					this.m_objects.Remove(ApplicationTerminationMessagesSchemaName);
				}
				// Only a non-null child is subscribed.
				if (value != null)
				{
					this.SubscribeToChildObject(ApplicationTerminationMessagesSchemaName, value);
				}
				// As in the other setters, the transaction covers only the notifications; the
				// child has already been swapped above.
				Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Change;

					// Receives the args with Type set to Change, like the scalar setters.
					this.OnChanged(this, args);
					OnPropertyChanged(ApplicationTerminationMessagesSchemaName);
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						// Undo the current changes and transactions but don't rollback
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// Rollback the entire transaction
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					// Rethrown after Undo or Rollback; the swapped child remains in m_objects
					// unless the manager restores it.
					throw e;
				}
			}
		}
		#endregion Public properties

	
		#region Public methods

		/// <summary>
		/// Returns the inherited Xml property instead of the default type name, so converting a
		/// MessageSettings to a string, for example by concatenation, produces that text.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}

		#endregion Public methods


		#region Static schema attribute name accessors

		/// <summary>
		/// Each constant is the key for one property in m_attributes, m_enums or m_objects and the
		/// name passed to PropertyArgs and OnPropertyChanged; each value equals its property's
		/// name. Being const, these values are compiled into callers in other assemblies, so
		/// changing one means rebuilding those callers.
		/// </summary>
		public const string DisplayInitialWarningMessageSchemaName = "DisplayInitialWarningMessage";
		public const string CloseApplicationSchemaName = "CloseApplication";
		public const string TerminateApplicationSchemaName = "TerminateApplication";
		/// <summary>
		/// Key for WaitTime; its setter's 2-to-120 check reports this name in
		/// AomMinMaxValueOutOfRangeException.
		/// </summary>
		public const string WaitTimeSchemaName = "WaitTime";
		public const string AccessDeniedMessageCaptionSchemaName = "AccessDeniedMessageCaption";
		public const string AccessDeniedMessageBodySchemaName = "AccessDeniedMessageBody";
		public const string AccessDeniedMessageHeightSchemaName = "AccessDeniedMessageHeight";
		public const string AccessDeniedMessageWidthSchemaName = "AccessDeniedMessageWidth";
		public const string AccessRestrictedMessageCaptionSchemaName = "AccessRestrictedMessageCaption";
		public const string AccessRestrictedMessageBodySchemaName = "AccessRestrictedMessageBody";
		public const string AccessRestrictedMessageHeightSchemaName = "AccessRestrictedMessageHeight";
		public const string AccessRestrictedMessageWidthSchemaName = "AccessRestrictedMessageWidth";
		public const string ApplicationLimitsExceededMessageCaptionSchemaName = "ApplicationLimitsExceededMessageCaption";
		public const string ApplicationLimitsExceededMessageBodySchemaName = "ApplicationLimitsExceededMessageBody";
		public const string ApplicationLimitsExceededMessageHeightSchemaName = "ApplicationLimitsExceededMessageHeight";
		public const string ApplicationLimitsExceededMessageWidthSchemaName = "ApplicationLimitsExceededMessageWidth";
		public const string TimeLimitsWarningMessageCaptionSchemaName = "TimeLimitsWarningMessageCaption";
		public const string TimeLimitsWarningMessageBodySchemaName = "TimeLimitsWarningMessageBody";
		public const string TimeLimitsWarningMessageHeightSchemaName = "TimeLimitsWarningMessageHeight";
		public const string TimeLimitsWarningMessageWidthSchemaName = "TimeLimitsWarningMessageWidth";
		public const string TimeLimitsDeniedMessageCaptionSchemaName = "TimeLimitsDeniedMessageCaption";
		public const string TimeLimitsDeniedMessageBodySchemaName = "TimeLimitsDeniedMessageBody";
		public const string TimeLimitsDeniedMessageHeightSchemaName = "TimeLimitsDeniedMessageHeight";
		public const string TimeLimitsDeniedMessageWidthSchemaName = "TimeLimitsDeniedMessageWidth";
		public const string SelfAuthorizationMessageCaptionSchemaName = "SelfAuthorizationMessageCaption";
		public const string SelfAuthorizationMessageBodySchemaName = "SelfAuthorizationMessageBody";
		public const string SelfAuthorizationMessageHeightSchemaName = "SelfAuthorizationMessageHeight";
		public const string SelfAuthorizationMessageWidthSchemaName = "SelfAuthorizationMessageWidth";
		public const string SelfAuthorizationResponseCaptionSchemaName = "SelfAuthorizationResponseCaption";
		public const string SelfAuthorizationResponseBodySchemaName = "SelfAuthorizationResponseBody";
		public const string SelfAuthorizationResponseHeightSchemaName = "SelfAuthorizationResponseHeight";
		public const string SelfAuthorizationResponseWidthSchemaName = "SelfAuthorizationResponseWidth";
		public const string ANACMessageBoxEnabledSchemaName = "ANACMessageBoxEnabled";
		/// <summary>
		/// Key for the delay setting, whose setter rejects only negative values.
		/// </summary>
		public const string ANACMessageDelayBetweenMessageBoxesSchemaName = "ANACMessageDelayBetweenMessageBoxes";
		public const string ANACMessageBoxCaptionSchemaName = "ANACMessageBoxCaption";
		public const string ANACMessageBoxBodySchemaName = "ANACMessageBoxBody";
		public const string ANACMessageBoxHeightSchemaName = "ANACMessageBoxHeight";
		public const string ANACMessageBoxWidthSchemaName = "ANACMessageBoxWidth";
		public const string SelfElevationCaptionSchemaName = "SelfElevationCaption";
		public const string SelfElevationMessageSchemaName = "SelfElevationMessage";
		public const string SelfElevationContextMenuTextSchemaName = "SelfElevationContextMenuText";
		public const string SelfElevationRequiresReasonSchemaName = "SelfElevationRequiresReason";
		public const string SelfElevationDialogHeightSchemaName = "SelfElevationDialogHeight";
		public const string SelfElevationDialogWidthSchemaName = "SelfElevationDialogWidth";
		public const string UninstallControlCaptionSchemaName = "UninstallControlCaption";
		public const string UninstallControlMessageSchemaName = "UninstallControlMessage";
		public const string UninstallControlMessageHeightSchemaName = "UninstallControlMessageHeight";
		public const string UninstallControlMessageWidthSchemaName = "UninstallControlMessageWidth";
		public const string EventlogControlCaptionSchemaName = "EventlogControlCaption";
		public const string EventlogControlMessageSchemaName = "EventlogControlMessage";
		public const string EventlogControlMessageHeightSchemaName = "EventlogControlMessageHeight";
		public const string EventlogControlMessageWidthSchemaName = "EventlogControlMessageWidth";
		/// <summary>
		/// Key in m_enums, not m_attributes; the enum getter and setter use only that dictionary.
		/// </summary>
		public const string ANACMessageFrequencySchemaName = "ANACMessageFrequency";

		#endregion Static schema attribute name accessors


		#region Static schema objects/object collections name accessors

		/// <summary>
		/// Key in m_objects for the single child object. The lazy getter, the setter and the
		/// subscribe and unsubscribe calls all use it.
		/// </summary>
		public const string ApplicationTerminationMessagesSchemaName = "ApplicationTerminationMessages";

		#endregion Static schema objects/object collections name accessors


		#region Static class information

		/// <summary>
		/// Static and shared by every caller in the process. Once it is set together with a
		/// non-empty SubClassName, each later ManufactureInstance call builds the subclass instead
		/// of MessageSettings.
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Full type name looked up inside SubClassAssembly. A null or empty name turns off the
		/// subclass path even when an assembly is set.
		/// </summary>
		public static string SubClassName;
		/// <summary>
		/// Same text as AomSchemaClassName and the AomXmlClass attribute. Unlike the constants
		/// above, it is a writable static field, not a const.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.MessageSettings";

		#endregion Static class information

	}

}
