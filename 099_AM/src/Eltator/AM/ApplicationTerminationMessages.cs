/*
 * Holds twelve message strings, a caption and a body for a warning and for a termination message
 * in each of three cases: applied configuration, a changed IP address and a changed connecting
 * device. Values live in the base class's m_attributes dictionary under bare schema names, and
 * defaults come from AMSchema.Definition.Static under the same names prefixed with
 * "AM.ApplicationTerminationMessages.". Instances come from ManufactureInstance, which can hand
 * construction to a subclass named through two static fields and calls Reset on every instance it
 * returns. Each getter reads the stored value, then the static default, and otherwise throws. Each
 * setter raises OnChanging, writes the dictionary, and then raises OnChanged and OnPropertyChanged
 * and commits under the optional TransactionManager, undoing or rolling back and rethrowing on
 * failure.
 */
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using System.Reflection;

namespace Eltator.AM
{
    #region Class[ApplicationTerminationMessages]

    /// <summary>
    /// Serializable marks the type for .NET runtime serialization. The AomXmlClass name, the
    /// AomSchemaClassName literal and the prefix of every static-schema key below spell the same
    /// class name, so all of them have to stay identical.
    /// </summary>
    [System.Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.ApplicationTerminationMessages")]
    public class ApplicationTerminationMessages : AomObject
    {
		/// <summary>
		/// When this is set together with a non-empty SubClassName, ManufactureInstance builds the
		/// object from a type in this assembly instead of this class. Because the field is static,
		/// the choice applies to every caller in the process.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// This is looked up with Assembly.GetType, which expects the namespace-qualified type
		/// name. If it is null or empty, ManufactureInstance falls back to constructing this class
		/// directly.
		/// </summary>
		public static string SubClassName;
		
		#region Class Attributes
		
		/// <summary>
		/// This is the key for ConfigAppliedWarningMessageCaption in m_attributes, in PropertyArgs
		/// and in OnPropertyChanged, and it equals the C# property name. The static schema lookup
		/// uses the same text after the "AM.ApplicationTerminationMessages." prefix.
		/// </summary>
		public const string ConfigAppliedWarningMessageCaptionSchemaName = "ConfigAppliedWarningMessageCaption";
		
		public const string ConfigAppliedWarningMessageBodySchemaName = "ConfigAppliedWarningMessageBody";
		
		/// <summary>
		/// The twelve constants form six caption/body pairs. Each of the three cases has one pair
		/// for a warning and one for termination.
		/// </summary>
		public const string ConfigAppliedTerminateMessageCaptionSchemaName = "ConfigAppliedTerminateMessageCaption";
		
		public const string ConfigAppliedTerminateMessageBodySchemaName = "ConfigAppliedTerminateMessageBody";
		
		public const string IPAddressChangedWarningMessageCaptionSchemaName = "IPAddressChangedWarningMessageCaption";
		
		public const string IPAddressChangedWarningMessageBodySchemaName = "IPAddressChangedWarningMessageBody";
		
		public const string IPAddressChangedTerminateMessageCaptionSchemaName = "IPAddressChangedTerminateMessageCaption";
		
		public const string IPAddressChangedTerminateMessageBodySchemaName = "IPAddressChangedTerminateMessageBody";
		
		public const string ConnectingDeviceChangedWarningMessageCaptionSchemaName = "ConnectingDeviceChangedWarningMessageCaption";
		
		public const string ConnectingDeviceChangedWarningMessageBodySchemaName = "ConnectingDeviceChangedWarningMessageBody";
		
		public const string ConnectingDeviceChangedTerminateMessageCaptionSchemaName = "ConnectingDeviceChangedTerminateMessageCaption";
		
		public const string ConnectingDeviceChangedTerminateMessageBodySchemaName = "ConnectingDeviceChangedTerminateMessageBody";

		#endregion Class Attributes

		/// <summary>
		/// This field is public and writable. AomSchemaClassName below returns its own literal
		/// rather than reading this field, so reassigning it does not change the name an instance
		/// reports.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ApplicationTerminationMessages";
		/// <summary>
		/// The constructor is protected, so outside code cannot use new directly and goes through
		/// ManufactureInstance, which also calls Reset. A subclass built by the reflection path can
		/// still chain to this constructor.
		/// </summary>
		protected ApplicationTerminationMessages() {}
		
		/// <summary>
		/// The factory picks the concrete type, checks the result and resets it. For example, with
		/// SubClassAssembly set and SubClassName "A.B", it invokes A.B's ManufactureInstance
		/// through reflection. If that returns something not derived from this class, the as-cast
		/// gives null and the factory throws AomApplicationException.
		/// </summary>
		public static ApplicationTerminationMessages ManufactureInstance()
		{
			ApplicationTerminationMessages tmpInstance = null;
			
			// Load InstanceFactoryType
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type subClass = SubClassAssembly.GetType(SubClassName);
				// This passes no target object and no arguments, so the subclass has to offer
				// ManufactureInstance as a parameterless static method. Its return value becomes
				// the candidate instance.
				object o = subClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null);
				// The as operator yields null instead of throwing when the object is of an
				// unrelated type, which routes a wrong factory result into the single null check
				// below.
				tmpInstance = o as ApplicationTerminationMessages;
			}
			else
			{
				// This default path runs whenever either static field is missing, including when
				// SubClassName is an empty string.
				tmpInstance = new ApplicationTerminationMessages();
			}
			
			// Both branches reach this check, but only the reflection branch can actually leave
			// tmpInstance null.
			if (null == tmpInstance)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationMessages");
			}
			
			// Reset runs on every instance before it is returned, including one already built by a
			// subclass factory. Callers therefore never receive an object that skipped it.
			tmpInstance.Reset();
			return tmpInstance;
		}

		#region Class Overrides

		/// <summary>
		/// CategoryAttribute groups this property under "Aom Schema Definition" in a PropertyGrid
		/// and in other System.ComponentModel designers.
		/// </summary>
		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// This must equal the prefix of every static-schema key used in the accessors below,
			// otherwise each lookup misses and the getter throws.
			get { return "AM.ApplicationTerminationMessages"; }
		}

		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// This is the same AMSchema.Definition whose Static.Attributes supplies every default
			// below, so the reported schema is the one the defaults actually come from.
			get { return AMSchema.Definition; }
		}

		#endregion Class Overrides
		
		#region Class Properties

		#region Property[ConfigAppliedWarningMessageCaption]

		
		/// <summary>
		/// The getter and setter of this property set the pattern that all eleven following
		/// properties repeat with their own names. Reading never writes to m_attributes, so an
		/// unset property keeps tracking the schema default until the setter is used.
		/// </summary>
		[AomXmlAttribute()]
		public string ConfigAppliedWarningMessageCaption
		{
			get 
			{
				object tmpValue;
				
				// A stored entry wins even when its value is null. Convert.ToString of a null
				// object returns an empty string, so after the property is set to null, reads
				// return "" rather than the schema default.
				if (m_attributes.TryGetValue(ConfigAppliedWarningMessageCaptionSchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				// This is the fallback when nothing was ever set. The static key is the class
				// name, a dot and the attribute name, here
				// "AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption".
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption", out tmpStaticAomAttribute))
				{
					// The default is converted on each read and is not cached in m_attributes.
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				// This is reached only when there is neither a stored value nor a static entry,
				// which means this key string and the schema disagree.
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			// The order of steps is: resolve the old value, raise OnChanging, write the
			// dictionary, then raise OnChanged and OnPropertyChanged and commit inside the
			// transaction. There is no equality check, so assigning the current value again still
			// raises every event.
			set 
			{
				object tmpOldValue;
				// This flag tells listeners that the old value came from the schema default. It
				// stays false whenever a stored entry exists, even if that entry equals the
				// default.
				bool tmpIsSchemaDefaultValue = false;

				// TryGetValue leaves tmpOldValue null on a miss. If the schema has no entry
				// either, the event reports a null old value with the flag false.
				if (!m_attributes.TryGetValue(ConfigAppliedWarningMessageCaptionSchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption", out tmpStaticAomAttribute))
					{
						// The default is converted to a string so the old value has the same form
						// the getter would have returned for it.
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				// One PropertyArgs object carries the new value, the old value and the default
				// flag. It is reused for OnChanged after its Type is changed, so listeners of both
				// events see the same instance.
				PropertyArgs tmpEventArgs = new PropertyArgs(this, ConfigAppliedWarningMessageCaptionSchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				// OnChanging is raised before the write. An exception from a listener here leaves
				// m_attributes untouched and skips the transaction entirely.
				OnChanging(this, tmpEventArgs);

				// The indexer adds the key on the first set and overwrites it afterwards. This
				// happens before any transaction begins.
				m_attributes[ConfigAppliedWarningMessageCaptionSchemaName] = value;
				
				// The manager is read once into a local, so Begin, Commit, Undo and Rollback all
				// use the same manager, or all skip it when it is null.
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					// Without a manager the events still fire, but nothing is committed, undone or
					// rolled back.
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					// Type is set only here, after OnChanging has already seen the args, so only
					// OnChanged listeners see Updated.
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					// The name passed is the bare schema name, which matches the C# property name,
					// so binding by property name picks up the change.
					OnPropertyChanged(ConfigAppliedWarningMessageCaptionSchemaName);
					if (tmpTransactionManager != null)
					{
						// Commit runs only after both notifications return normally. An exception
						// from either one goes to the catch block instead.
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					// A business rule violation is answered with Undo, and every other exception
					// type with Rollback. The choice depends only on the exception type.
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					// The caught exception is rethrown after the transaction has been reverted, so
					// the caller still sees the failure.
					throw tmpE;
				}
			}
		}
		#endregion Property[ConfigAppliedWarningMessageCaption]
		#region Property[ConfigAppliedWarningMessageBody]

		
		[AomXmlAttribute()]
		public string ConfigAppliedWarningMessageBody
		{
			get 
			{
				object tmpValue;
				
				// For example, if nothing was set and the schema default is "abc", reads return
				// "abc". After the property is set to "xyz", reads return "xyz" and the default is
				// no longer consulted.
				if (m_attributes.TryGetValue(ConfigAppliedWarningMessageBodySchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				// The error text names the full static key, which is the entry to look for in
				// AMSchema.Definition.Static.
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				if (!m_attributes.TryGetValue(ConfigAppliedWarningMessageBodySchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				// For example, on a first assignment of "new" with schema default "old", listeners
				// get new value "new", old value "old" and the default flag true. On a second
				// assignment of "newer", the old value is "new" and the flag is false.
				PropertyArgs tmpEventArgs = new PropertyArgs(this, ConfigAppliedWarningMessageBodySchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				OnChanging(this, tmpEventArgs);

				m_attributes[ConfigAppliedWarningMessageBodySchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					OnPropertyChanged(ConfigAppliedWarningMessageBodySchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					// The manager chooses between Undo and Rollback only by exception type. The
					// dictionary entry written above was stored before BeginTransaction was
					// called.
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					throw tmpE;
				}
			}
		}
		#endregion Property[ConfigAppliedWarningMessageBody]
		#region Property[ConfigAppliedTerminateMessageCaption]

		
		[AomXmlAttribute()]
		public string ConfigAppliedTerminateMessageCaption
		{
			get 
			{
				object tmpValue;
				
				// The dictionary key is the bare name, not the prefixed static key. Using the
				// prefixed form here would make this lookup miss and fall back to the default.
				if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageCaptionSchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				if (!m_attributes.TryGetValue(ConfigAppliedTerminateMessageCaptionSchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				PropertyArgs tmpEventArgs = new PropertyArgs(this, ConfigAppliedTerminateMessageCaptionSchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				// A listener that throws here vetoes the assignment: the value is not stored and
				// no transaction is started.
				OnChanging(this, tmpEventArgs);

				m_attributes[ConfigAppliedTerminateMessageCaptionSchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					// This fires after OnChanged inside the same try block, so a failure in an
					// OnChanged listener means no property-changed notification is raised.
					OnPropertyChanged(ConfigAppliedTerminateMessageCaptionSchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					throw tmpE;
				}
			}
		}
		#endregion Property[ConfigAppliedTerminateMessageCaption]
		#region Property[ConfigAppliedTerminateMessageBody]

		
		[AomXmlAttribute()]
		public string ConfigAppliedTerminateMessageBody
		{
			get 
			{
				object tmpValue;
				
				// Any stored object is passed through Convert.ToString, so the getter returns text
				// even if the entry holds a non-string value.
				if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageBodySchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				if (!m_attributes.TryGetValue(ConfigAppliedTerminateMessageBodySchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				PropertyArgs tmpEventArgs = new PropertyArgs(this, ConfigAppliedTerminateMessageBodySchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				OnChanging(this, tmpEventArgs);

				// Because the value is stored before BeginTransaction, the new text is already
				// visible to readers during OnChanged and OnPropertyChanged.
				m_attributes[ConfigAppliedTerminateMessageBodySchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					OnPropertyChanged(ConfigAppliedTerminateMessageBodySchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					// The exception is tested with is, so subclasses of
					// AomBusinessRuleViolationException also take the Undo branch.
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					throw tmpE;
				}
			}
		}
		#endregion Property[ConfigAppliedTerminateMessageBody]
		#region Property[IPAddressChangedWarningMessageCaption]

		
		[AomXmlAttribute()]
		public string IPAddressChangedWarningMessageCaption
		{
			get 
			{
				object tmpValue;
				
				if (m_attributes.TryGetValue(IPAddressChangedWarningMessageCaptionSchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				// The static key is
				// "AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption". The
				// IP address group splits into warning and terminate messages and into caption and
				// body, like the other two groups.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				if (!m_attributes.TryGetValue(IPAddressChangedWarningMessageCaptionSchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				// After null has been stored, a later assignment reports a null old value with the
				// flag false, because the key exists even though its value is null.
				PropertyArgs tmpEventArgs = new PropertyArgs(this, IPAddressChangedWarningMessageCaptionSchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				OnChanging(this, tmpEventArgs);

				m_attributes[IPAddressChangedWarningMessageCaptionSchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					// Listeners that refresh a display can re-read the getter here and already get
					// the new value.
					OnPropertyChanged(IPAddressChangedWarningMessageCaptionSchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					throw tmpE;
				}
			}
		}
		#endregion Property[IPAddressChangedWarningMessageCaption]
		#region Property[IPAddressChangedWarningMessageBody]

		
		[AomXmlAttribute()]
		public string IPAddressChangedWarningMessageBody
		{
			get 
			{
				object tmpValue;
				
				if (m_attributes.TryGetValue(IPAddressChangedWarningMessageBodySchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				// Only a missing key triggers the schema lookup. An existing entry, even an empty
				// string, is taken as the old value as it is.
				if (!m_attributes.TryGetValue(IPAddressChangedWarningMessageBodySchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				PropertyArgs tmpEventArgs = new PropertyArgs(this, IPAddressChangedWarningMessageBodySchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				OnChanging(this, tmpEventArgs);

				m_attributes[IPAddressChangedWarningMessageBodySchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					// OnChanged runs between BeginTransaction and Commit, so a listener that
					// throws AomBusinessRuleViolationException causes Undo instead of Commit.
					OnChanged(this, tmpEventArgs);
					OnPropertyChanged(IPAddressChangedWarningMessageBodySchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					throw tmpE;
				}
			}
		}
		#endregion Property[IPAddressChangedWarningMessageBody]
		#region Property[IPAddressChangedTerminateMessageCaption]

		
		[AomXmlAttribute()]
		public string IPAddressChangedTerminateMessageCaption
		{
			get 
			{
				object tmpValue;
				
				if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageCaptionSchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				// The key text for each property is repeated in the getter, the setter and the
				// error message. Renaming one without the others makes the reads and writes
				// disagree.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				if (!m_attributes.TryGetValue(IPAddressChangedTerminateMessageCaptionSchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				PropertyArgs tmpEventArgs = new PropertyArgs(this, IPAddressChangedTerminateMessageCaptionSchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				OnChanging(this, tmpEventArgs);

				m_attributes[IPAddressChangedTerminateMessageCaptionSchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					// The Updated action is set on the shared args before OnChanged. Nothing
					// resets it afterwards.
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					OnPropertyChanged(IPAddressChangedTerminateMessageCaptionSchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					// If the manager is null, neither Undo nor Rollback runs, and the exception is
					// rethrown with the new value still stored in m_attributes.
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					throw tmpE;
				}
			}
		}
		#endregion Property[IPAddressChangedTerminateMessageCaption]
		#region Property[IPAddressChangedTerminateMessageBody]

		
		[AomXmlAttribute()]
		public string IPAddressChangedTerminateMessageBody
		{
			get 
			{
				object tmpValue;
				
				if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageBodySchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				// This throw happens only in the getter. The setter in the same situation proceeds
				// with a null old value.
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				if (!m_attributes.TryGetValue(IPAddressChangedTerminateMessageBodySchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				PropertyArgs tmpEventArgs = new PropertyArgs(this, IPAddressChangedTerminateMessageBodySchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				OnChanging(this, tmpEventArgs);

				// The value is written to m_attributes here whether or not a TransactionManager
				// exists.
				m_attributes[IPAddressChangedTerminateMessageBodySchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					OnPropertyChanged(IPAddressChangedTerminateMessageBodySchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					// Rethrowing keeps the exception type intact, so callers can still tell a
					// business rule violation apart from other failures.
					throw tmpE;
				}
			}
		}
		#endregion Property[IPAddressChangedTerminateMessageBody]
		#region Property[ConnectingDeviceChangedWarningMessageCaption]

		
		[AomXmlAttribute()]
		public string ConnectingDeviceChangedWarningMessageCaption
		{
			get 
			{
				object tmpValue;
				
				if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageCaptionSchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				// The static key is
				// "AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption".
				// The connecting device group starts here and follows the same lookup order as the
				// others.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				if (!m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageCaptionSchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				PropertyArgs tmpEventArgs = new PropertyArgs(this, ConnectingDeviceChangedWarningMessageCaptionSchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				OnChanging(this, tmpEventArgs);

				m_attributes[ConnectingDeviceChangedWarningMessageCaptionSchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					// The notification is raised with
					// ConnectingDeviceChangedWarningMessageCaptionSchemaName, the same string used
					// as the dictionary key.
					OnPropertyChanged(ConnectingDeviceChangedWarningMessageCaptionSchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					throw tmpE;
				}
			}
		}
		#endregion Property[ConnectingDeviceChangedWarningMessageCaption]
		#region Property[ConnectingDeviceChangedWarningMessageBody]

		
		[AomXmlAttribute()]
		public string ConnectingDeviceChangedWarningMessageBody
		{
			get 
			{
				object tmpValue;
				
				if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBodySchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				// A first write to any of these properties has no stored old value, so the event
				// reports the schema default with the flag true, provided the schema defines one.
				if (!m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBodySchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				PropertyArgs tmpEventArgs = new PropertyArgs(this, ConnectingDeviceChangedWarningMessageBodySchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				OnChanging(this, tmpEventArgs);

				m_attributes[ConnectingDeviceChangedWarningMessageBodySchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					OnPropertyChanged(ConnectingDeviceChangedWarningMessageBodySchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					// Either reverting call runs before the rethrow, so the exception reaches the
					// caller only after Undo or Rollback has returned.
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					throw tmpE;
				}
			}
		}
		#endregion Property[ConnectingDeviceChangedWarningMessageBody]
		#region Property[ConnectingDeviceChangedTerminateMessageCaption]

		
		[AomXmlAttribute()]
		public string ConnectingDeviceChangedTerminateMessageCaption
		{
			get 
			{
				object tmpValue;
				
				// If this property has never been set on this instance, the lookup falls through
				// to the static schema.
				if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageCaptionSchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				if (!m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageCaptionSchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				// The args object records this property's schema name, so shared listeners can
				// tell which of the twelve messages changed.
				PropertyArgs tmpEventArgs = new PropertyArgs(this, ConnectingDeviceChangedTerminateMessageCaptionSchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				OnChanging(this, tmpEventArgs);

				m_attributes[ConnectingDeviceChangedTerminateMessageCaptionSchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					OnPropertyChanged(ConnectingDeviceChangedTerminateMessageCaptionSchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					throw tmpE;
				}
			}
		}
		#endregion Property[ConnectingDeviceChangedTerminateMessageCaption]
		#region Property[ConnectingDeviceChangedTerminateMessageBody]

		
		[AomXmlAttribute()]
		public string ConnectingDeviceChangedTerminateMessageBody
		{
			get 
			{
				object tmpValue;
				
				if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBodySchemaName, out tmpValue))
				{
					return System.Convert.ToString(tmpValue);
				}

				ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
				
				// The static key is
				// "AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody",
				// the last of the twelve entries that these accessors read.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody", out tmpStaticAomAttribute))
				{
					return System.Convert.ToString(tmpStaticAomAttribute.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");				
			}
			set 
			{
				object tmpOldValue;
				bool tmpIsSchemaDefaultValue = false;

				if (!m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBodySchemaName, out tmpOldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute tmpStaticAomAttribute;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody", out tmpStaticAomAttribute))
					{
						tmpOldValue = System.Convert.ToString(tmpStaticAomAttribute.Default);
						tmpIsSchemaDefaultValue = true;
					}
				}

				PropertyArgs tmpEventArgs = new PropertyArgs(this, ConnectingDeviceChangedTerminateMessageBodySchemaName, true, value, tmpOldValue, tmpIsSchemaDefaultValue);
				OnChanging(this, tmpEventArgs);

				// This write mirrors every other setter in the class. It is the only place where
				// this property's entry in m_attributes is added or replaced.
				m_attributes[ConnectingDeviceChangedTerminateMessageBodySchemaName] = value;
				
				ValroTro.Aom.Transactions.Manager tmpTransactionManager = TransactionManager;

				try
				{
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.BeginTransaction();
					}
					tmpEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, tmpEventArgs);
					OnPropertyChanged(ConnectingDeviceChangedTerminateMessageBodySchemaName);
					if (tmpTransactionManager != null)
					{
						tmpTransactionManager.Commit();
					}

				}
				catch (System.Exception tmpE)
				{
					if (tmpE is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Undo();
						}
					}
					else
					{
						if (tmpTransactionManager != null)
						{
							tmpTransactionManager.Rollback();
						}
					}
					// The exception propagates to the code that assigned the property, after the
					// transaction manager has handled it.
					throw tmpE;
				}
			}
		}
		#endregion Property[ConnectingDeviceChangedTerminateMessageBody]
		
		#endregion Class Properties		
		
		
		#region Class Methods
		
		#region Method[ToString]
		/// <summary>
		/// ToString returns the base class's Xml property, so printing or debugging an instance
		/// shows that text instead of the default type name.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
		#endregion Method[ToString]
		#endregion Class Methods
    }
    #endregion Class[ApplicationTerminationMessages]
}
