/*
 * Holds the AM configuration as an AomObject whose seventeen child sections live in the base
 * class's m_objects store, each under one of the schema-name constants below. Instances come from
 * the static ManufactureInstance, which builds this class or, when SubClassAssembly and
 * SubClassName are set, asks the named subclass for one by reflection, and then resets the result.
 * Reading a section creates, stores and subscribes to it on first use. Writing one checks
 * ownership, raises OnChanging and swaps the child subscription in the store. It then raises
 * OnChanged and OnPropertyChanged inside a transaction that is committed, undone or rolled back.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;

using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;

namespace Eltator.AM
{
    #region Enums
    #endregion

    ///<summary>
    /// Class   : Configuration
    /// 
    ///</summary>	
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName = "AM.Configuration")]
    public class Configuration : AomObject	
    {
		#region Declarations

		#region Member Attribute Constants

		/// <summary>
		/// Each constant is used three ways for its section: as the m_objects key, as the property
		/// name in PropertyArgs, and as the name passed to OnPropertyChanged. A getter, its setter
		/// and any change listener agree only because they share one constant, so changing a string
		/// moves where that section is stored and changes the name listeners receive.
		/// </summary>
		public const string URMPoliciesSchemaName = "URMPolicies";
		public const string ApplicationGroupsSchemaName = "ApplicationGroups";
		/// <summary>
		/// The Info section is typed ConfigurationInfo; keys follow property names, not type names.
		/// </summary>
		public const string InfoSchemaName = "Info";
		public const string DefaultRulesSchemaName = "DefaultRules";
		public const string MessageSettingsSchemaName = "MessageSettings";
		public const string ArchivingSettingsSchemaName = "ArchivingSettings";
		public const string UserRulesSchemaName = "UserRules";
		public const string GroupRulesSchemaName = "GroupRules";
		public const string DeviceRulesSchemaName = "DeviceRules";
		public const string CustomRulesSchemaName = "CustomRules";
		public const string ScriptedRulesSchemaName = "ScriptedRules";
		public const string ProcessRulesSchemaName = "ProcessRules";
		/// <summary>
		/// The only key whose section is a collection type (EngineeringKeyCollection) rather than a
		/// dictionary or settings object.
		/// </summary>
		public const string EngineeringKeysSchemaName = "EngineeringKeys";
		/// <summary>
		/// Key for the AuditEventFilteringSettings property, whose section type is
		/// AuditEventFiltering.
		/// </summary>
		public const string AuditEventFilteringSettingsSchemaName = "AuditEventFilteringSettings";
		public const string ApplicationTerminationSettingsSchemaName = "ApplicationTerminationSettings";
		/// <summary>
		/// Key for the PDMConfiguration property, whose section type is PDMConfigurationInfo.
		/// </summary>
		public const string PDMConfigurationSchemaName = "PDMConfiguration";
		/// <summary>
		/// Key for the UrlFilterSettings property, whose section type is UrlFilter.
		/// </summary>
		public const string UrlFilterSettingsSchemaName = "UrlFilterSettings";

		#endregion

		#region Static Constructor

		/// <summary>
		/// Together with SubClassName, this sends ManufactureInstance to a subclass. Both are
		/// public statics, so setting them affects every later call in the process. The subclass
		/// path is taken only when both are non-null and the name is non-empty.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// Full type name looked up with SubClassAssembly.GetType. The named type must expose a
		/// static, parameterless ManufactureInstance that returns a Configuration or subclass, or
		/// ManufactureInstance below cannot produce an instance.
		/// </summary>
		public static string SubClassName = null;
		/// <summary>
		/// Hides the base class's static member of the same name with 'new'. It carries the same
		/// string as AomSchemaClassName and the class's AomXmlClassAttribute, so the three values
		/// go together.
		/// </summary>
		public static new String AomStaticSchemaClassName = "AM.Configuration";

		#endregion
		#endregion
		/*-------------------------CONSTRUCTORS------------------------*/

		#region Constructors

		protected Configuration() {}

		#region User Editable

		#endregion

		#endregion

		#region Manufacturer

		/// <summary>
		/// With the constructor protected, this is how code outside subclasses gets an instance.
		/// The object comes either from the subclass factory or from the plain constructor, and
		/// Reset runs on it in both cases before it is returned. Example: with SubClassAssembly set
		/// but SubClassName equal to an empty string, the Length test fails and a plain
		/// Configuration is built.
		/// </summary>
		public static Configuration ManufactureInstance()
		{
			// Starts as null so that a reflection call yielding nothing, or yielding a
			// non-Configuration, is caught by the null check below.
			Configuration l_Configuration = null;

			// All three conditions are needed for the subclass path; the Length test keeps an
			// empty name from reaching GetType.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// A custom sub-class has been manufactured, lets assume it has a static method called 'ManufactureInstance()'
				Type l_type = SubClassAssembly.GetType(SubClassName);
				// InvokeMember runs with a null target and no arguments, so the subclass's
				// ManufactureInstance has to be static and take no parameters. The 'as' cast turns
				// a result of any other type into null, which ends in the AomApplicationException
				// below rather than an InvalidCastException. If GetType finds no such type it
				// returns null, and this line throws a NullReferenceException.
				l_Configuration = l_type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Configuration;
			}
			else
			{
				// Manufacture the object normally
				l_Configuration = new Configuration();
			}

			// Null can arrive here only from the subclass path, because 'new' never yields null.
			if (null == l_Configuration)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Configuration");
			}

			// Reset is applied to whichever instance was produced, so every returned instance,
			// plain or subclass-made, has passed through this call.
			l_Configuration.Reset();

			return l_Configuration;
		}

		#endregion

		#region Class Properties

		/// <summary>
		/// Instance-level schema class name, returning the same literal as the static
		/// AomStaticSchemaClassName. The static field serves callers without an instance; this
		/// override serves calls made through an AomObject reference.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
		    get { return "AM.Configuration"; }
		}

		/// <summary>
		/// Returns the shared AMSchema.Definition for every instance, including subclass instances
		/// that do not override this property again.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
		    get { return AMSchema.Definition; }
		}

		#region Member Access

		/// <summary>
		/// First of seventeen section properties that all repeat one getter and setter pattern,
		/// differing only in key constant and section type. A change to the sequence has to be
		/// copied into each of them to keep their behaviour consistent.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public URMPolicyDictionary URMPolicies
		{
			// Returns the stored instance when the key exists; otherwise it manufactures, stores
			// and subscribes a new one, so later reads return that same object. Creating a section
			// this way raises no OnChanging or OnChanged and opens no transaction, unlike
			// assignment through the setter.
			get
			{
	            object l_setting;
	            // A present key always wins over manufacturing. The setter removes the key on
	            // null, which is why a read after clearing creates a fresh section instead of
	            // returning null.
	            if (m_objects.TryGetValue(URMPoliciesSchemaName, out l_setting))
	            {
	                // The cast throws InvalidCastException if the entry under this key is not a
	                // URMPolicyDictionary.
	                return (URMPolicyDictionary)l_setting;
	            }
				URMPolicyDictionary l_object = URMPolicyDictionary.ManufactureInstance();

				// If the factory yields null nothing is stored, so null is returned and the next
				// read tries to manufacture again.
				if(null != l_object)
				{
					m_objects[URMPoliciesSchemaName] = l_object;
					// Subscribing right after storing keeps store and subscriptions in step: each
					// object held under a key has been passed to SubscribeToChildObject with that
					// key.
					SubscribeToChildObject(URMPoliciesSchemaName, l_object);
				}

				return l_object;
			}

			// Replaces the section in a fixed order: ownership check, capture of the old entry,
			// OnChanging, unsubscribe old, store or remove, subscribe new, then notifications
			// within a transaction. Example: assigning x while the key is absent leaves l_setting
			// null, skips the unsubscribe, then stores and subscribes x. Assigning null afterwards
			// unsubscribes x, removes the key and subscribes nothing, and the next read
			// manufactures a fresh URMPolicyDictionary.
			set
			{
                // Rejects an already-owned value before anything is read or changed, so this
                // failure leaves the store and subscriptions untouched. Null passes the check and
                // clears the section.
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                // The return value is ignored; on a miss l_setting stays null, which later tells
                // the code there is no old child to unsubscribe.
                m_objects.TryGetValue(URMPoliciesSchemaName, out l_setting);
                // IsObjectNull is queried for this key before the store changes and passed into
                // the event arguments with the old and new values.
                l_isNull = IsObjectNull(URMPoliciesSchemaName);

                // One PropertyArgs instance goes to OnChanging and, after its Type is changed, to
                // OnChanged, so both sets of handlers see the same old and new values.
                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, URMPoliciesSchemaName, true, value, l_setting, l_isNull);

	            // Raised before any mutation. An exception from a handler here leaves the setter
	            // with the store unchanged and no transaction begun, so neither Undo nor Rollback
	            // runs.
	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                // The old child is unsubscribed while its key still refers to it; after the
	                // assignment below, that key names the new value.
	                UnsubscribeFromChildObject(URMPoliciesSchemaName);
	            }

	            m_objects[URMPoliciesSchemaName] = value;

	            // Storing and then removing on null leaves the key absent rather than mapped to
	            // null, which the getter relies on to manufacture a fresh section on the next
	            // read.
	            if (null == value)
	            {
	                m_objects.Remove(URMPoliciesSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					// The new value is subscribed under the same key, so the swap is complete
					// before any changed notification runs.
					SubscribeToChildObject(URMPoliciesSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                // The store has already changed when the transaction begins, so this block covers
                // only notification and commit. BeginTransaction sits inside it, so a failure
                // there also reaches the catch below.
                try
                {
                    // With no transaction manager the notifications still run, but nothing is
                    // begun, committed, undone or rolled back.
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    // Type is set to New only here, so OnChanging handlers saw whatever value the
                    // PropertyArgs constructor left.
                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(URMPoliciesSchemaName);

				    if (null != l_transactionManager)
                    {
                        // Commit runs only when both notifications completed without throwing.
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // A business-rule violation raised while notifying or committing leads to
                    // Undo, any other exception to Rollback. The caught exception is rethrown in
                    // both cases, so the caller always sees the failure.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// The ApplicationGroupDictionary section under ApplicationGroupsSchemaName follows the
		/// same lazy-read and transactional-write pattern as URMPolicies.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public ApplicationGroupDictionary ApplicationGroups
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(ApplicationGroupsSchemaName, out l_setting))
	            {
	                return (ApplicationGroupDictionary)l_setting;
	            }
				// Called only when the key is absent, so what an empty ApplicationGroups section
				// contains is decided by ApplicationGroupDictionary.ManufactureInstance.
				ApplicationGroupDictionary l_object = ApplicationGroupDictionary.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[ApplicationGroupsSchemaName] = l_object;
					SubscribeToChildObject(ApplicationGroupsSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                // An instance already owned is refused with AomObjectAlreadyOwnedException. Moving
                // groups from one Configuration to another therefore needs an instance for which
                // IsOwned is false.
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(ApplicationGroupsSchemaName, out l_setting);
                l_isNull = IsObjectNull(ApplicationGroupsSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, ApplicationGroupsSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(ApplicationGroupsSchemaName);
	            }

	            // When section A is replaced by B, A was unsubscribed just above and B overwrites
	            // it here; this setter does nothing else to A.
	            m_objects[ApplicationGroupsSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(ApplicationGroupsSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(ApplicationGroupsSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(ApplicationGroupsSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // Undo or Rollback is chosen by exception type alone, so a failure inside
                    // BeginTransaction or Commit that is not a business-rule violation also leads
                    // to Rollback.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// The property is named Info, but its section is a ConfigurationInfo stored under
		/// InfoSchemaName.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public ConfigurationInfo Info
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(InfoSchemaName, out l_setting))
	            {
	                return (ConfigurationInfo)l_setting;
	            }
				// A new ConfigurationInfo is created only when no Info entry exists, such as on
				// first read or after Info was set to null.
				ConfigurationInfo l_object = ConfigurationInfo.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[InfoSchemaName] = l_object;
					SubscribeToChildObject(InfoSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(InfoSchemaName, out l_setting);
                l_isNull = IsObjectNull(InfoSchemaName);

                // l_isNull was taken before any change, so the event arguments describe the state
                // prior to this assignment.
                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, InfoSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(InfoSchemaName);
	            }

	            m_objects[InfoSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(InfoSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(InfoSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    // OnChanged runs before OnPropertyChanged, so handlers of the first see the
                    // new Info already stored before the plain property notification fires.
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(InfoSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// The property shares its name with its type, DefaultRules.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public DefaultRules DefaultRules
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(DefaultRulesSchemaName, out l_setting))
	            {
	                return (DefaultRules)l_setting;
	            }
				// Because property and type share the name DefaultRules, C# binds
				// DefaultRules.ManufactureInstance() to the type's static method rather than to
				// this property, so the getter does not re-enter itself.
				DefaultRules l_object = DefaultRules.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[DefaultRulesSchemaName] = l_object;
					SubscribeToChildObject(DefaultRulesSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(DefaultRulesSchemaName, out l_setting);
                l_isNull = IsObjectNull(DefaultRulesSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, DefaultRulesSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(DefaultRulesSchemaName);
	            }

	            // After this line the getter returns the assigned DefaultRules object, or, if null
	            // was assigned, the removal below lets it build a new one.
	            m_objects[DefaultRulesSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(DefaultRulesSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(DefaultRulesSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(DefaultRulesSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// Another section whose property and type share a name, MessageSettings.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public MessageSettings MessageSettings
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(MessageSettingsSchemaName, out l_setting))
	            {
	                return (MessageSettings)l_setting;
	            }
				// As with DefaultRules, MessageSettings here resolves to the type, so the call
				// reaches its static factory.
				MessageSettings l_object = MessageSettings.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[MessageSettingsSchemaName] = l_object;
					SubscribeToChildObject(MessageSettingsSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(MessageSettingsSchemaName, out l_setting);
                l_isNull = IsObjectNull(MessageSettingsSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, MessageSettingsSchemaName, true, value, l_setting, l_isNull);

	            // Assigning null while no MessageSettings is stored still raises OnChanging, and
	            // later OnChanged and OnPropertyChanged, with null as both old and new value; no
	            // equality test skips the notifications.
	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(MessageSettingsSchemaName);
	            }

	            m_objects[MessageSettingsSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(MessageSettingsSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(MessageSettingsSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(MessageSettingsSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// ArchivingSettings section; the property again shares its type's name, so reads of the
		/// type's static members inside resolve to the type.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public ArchivingSettings ArchivingSettings
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(ArchivingSettingsSchemaName, out l_setting))
	            {
	                return (ArchivingSettings)l_setting;
	            }
				// Runs at most once per absent key: after a successful store the TryGetValue above
				// finds the entry on every later read.
				ArchivingSettings l_object = ArchivingSettings.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[ArchivingSettingsSchemaName] = l_object;
					SubscribeToChildObject(ArchivingSettingsSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(ArchivingSettingsSchemaName, out l_setting);
                l_isNull = IsObjectNull(ArchivingSettingsSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, ArchivingSettingsSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            // Skipped on the first assignment before any read, because l_setting is then null
	            // and no child was subscribed under this key.
	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(ArchivingSettingsSchemaName);
	            }

	            m_objects[ArchivingSettingsSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(ArchivingSettingsSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(ArchivingSettingsSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(ArchivingSettingsSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// UserRuleDictionary section under UserRulesSchemaName, created on first read and replaced
		/// through the transactional setter.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public UserRuleDictionary UserRules
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(UserRulesSchemaName, out l_setting))
	            {
	                return (UserRuleDictionary)l_setting;
	            }
				// UserRuleDictionary.ManufactureInstance runs only on a miss; a null result leaves
				// UserRules unset and is returned as null.
				UserRuleDictionary l_object = UserRuleDictionary.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[UserRulesSchemaName] = l_object;
					SubscribeToChildObject(UserRulesSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(UserRulesSchemaName, out l_setting);
                l_isNull = IsObjectNull(UserRulesSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, UserRulesSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(UserRulesSchemaName);
	            }

	            // Indexer assignment adds the key when missing and overwrites it when present, so
	            // this line serves both a first assignment and a replacement.
	            m_objects[UserRulesSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(UserRulesSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(UserRulesSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(UserRulesSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// GroupRuleDictionary section under GroupRulesSchemaName; its getter and setter follow the
		/// URMPolicies sequence.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public GroupRuleDictionary GroupRules
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(GroupRulesSchemaName, out l_setting))
	            {
	                return (GroupRuleDictionary)l_setting;
	            }
				// Reads after a null assignment land here, since the setter removed the GroupRules
				// key.
				GroupRuleDictionary l_object = GroupRuleDictionary.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[GroupRulesSchemaName] = l_object;
					SubscribeToChildObject(GroupRulesSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(GroupRulesSchemaName, out l_setting);
                l_isNull = IsObjectNull(GroupRulesSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, GroupRulesSchemaName, true, value, l_setting, l_isNull);

	            // Handlers that need the outgoing GroupRules can read it from the arguments here;
	            // it is still stored and subscribed at this point.
	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(GroupRulesSchemaName);
	            }

	            m_objects[GroupRulesSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(GroupRulesSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(GroupRulesSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(GroupRulesSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// DeviceRuleDictionary section under DeviceRulesSchemaName.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public DeviceRuleDictionary DeviceRules
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(DeviceRulesSchemaName, out l_setting))
	            {
	                // The cast throws InvalidCastException if the entry under
	                // DeviceRulesSchemaName is not a DeviceRuleDictionary.
	                return (DeviceRuleDictionary)l_setting;
	            }
				DeviceRuleDictionary l_object = DeviceRuleDictionary.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[DeviceRulesSchemaName] = l_object;
					SubscribeToChildObject(DeviceRulesSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(DeviceRulesSchemaName, out l_setting);
                l_isNull = IsObjectNull(DeviceRulesSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, DeviceRulesSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(DeviceRulesSchemaName);
	            }

	            m_objects[DeviceRulesSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(DeviceRulesSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(DeviceRulesSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    // If a handler here throws a business-rule violation, Undo runs and the
                    // exception reaches the caller, with DeviceRules already holding the new value
                    // in m_objects.
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(DeviceRulesSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// CustomRuleDictionary section under CustomRulesSchemaName.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public CustomRuleDictionary CustomRules
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(CustomRulesSchemaName, out l_setting))
	            {
	                return (CustomRuleDictionary)l_setting;
	            }
				CustomRuleDictionary l_object = CustomRuleDictionary.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[CustomRulesSchemaName] = l_object;
					// Lazy creation subscribes the new CustomRules through the same
					// SubscribeToChildObject call the setter uses, so a created and an assigned
					// section are tracked alike.
					SubscribeToChildObject(CustomRulesSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(CustomRulesSchemaName, out l_setting);
                l_isNull = IsObjectNull(CustomRulesSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, CustomRulesSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(CustomRulesSchemaName);
	            }

	            m_objects[CustomRulesSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(CustomRulesSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(CustomRulesSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                // Only notification and commit are guarded; the ownership check, OnChanging and
                // the store update for CustomRules above are outside this try.
                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(CustomRulesSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// ScriptedRuleDictionary section under ScriptedRulesSchemaName.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public ScriptedRuleDictionary ScriptedRules
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(ScriptedRulesSchemaName, out l_setting))
	            {
	                return (ScriptedRuleDictionary)l_setting;
	            }
				ScriptedRuleDictionary l_object = ScriptedRuleDictionary.ManufactureInstance();

				// A null ScriptedRuleDictionary from the factory is neither stored nor subscribed,
				// so SubscribeToChildObject never receives null from this getter.
				if(null != l_object)
				{
					m_objects[ScriptedRulesSchemaName] = l_object;
					SubscribeToChildObject(ScriptedRulesSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(ScriptedRulesSchemaName, out l_setting);
                l_isNull = IsObjectNull(ScriptedRulesSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, ScriptedRulesSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(ScriptedRulesSchemaName);
	            }

	            m_objects[ScriptedRulesSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(ScriptedRulesSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(ScriptedRulesSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    // OnPropertyChanged gets only the key name, so listeners that need the old or
                    // new ScriptedRules use OnChanged's PropertyArgs instead.
                    OnPropertyChanged(ScriptedRulesSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// ProcessRuleDictionary section under ProcessRulesSchemaName.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public ProcessRuleDictionary ProcessRules
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(ProcessRulesSchemaName, out l_setting))
	            {
	                return (ProcessRuleDictionary)l_setting;
	            }
				ProcessRuleDictionary l_object = ProcessRuleDictionary.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[ProcessRulesSchemaName] = l_object;
					SubscribeToChildObject(ProcessRulesSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                // A value passing this check may be any unowned ProcessRuleDictionary, including
                // one just built by its ManufactureInstance.
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(ProcessRulesSchemaName, out l_setting);
                l_isNull = IsObjectNull(ProcessRulesSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, ProcessRulesSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(ProcessRulesSchemaName);
	            }

	            m_objects[ProcessRulesSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(ProcessRulesSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(ProcessRulesSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(ProcessRulesSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    // Rethrows after Undo or Rollback, so an assignment to ProcessRules that fails
                    // while notifying or committing always ends in an exception for the caller.
                    throw e;
                }
			}


		}
		/// <summary>
		/// The EngineeringKeys section is an EngineeringKeyCollection rather than a dictionary, but
		/// it follows the same read and write pattern.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public EngineeringKeyCollection EngineeringKeys
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(EngineeringKeysSchemaName, out l_setting))
	            {
	                return (EngineeringKeyCollection)l_setting;
	            }
				// The factory result decides the initial contents of EngineeringKeys whenever no
				// collection is stored.
				EngineeringKeyCollection l_object = EngineeringKeyCollection.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[EngineeringKeysSchemaName] = l_object;
					SubscribeToChildObject(EngineeringKeysSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(EngineeringKeysSchemaName, out l_setting);
                l_isNull = IsObjectNull(EngineeringKeysSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, EngineeringKeysSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(EngineeringKeysSchemaName);
	            }

	            // Until this line the previous EngineeringKeyCollection is still in the store, so
	            // OnChanging handlers see it as the current value.
	            m_objects[EngineeringKeysSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(EngineeringKeysSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(EngineeringKeysSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(EngineeringKeysSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// The AuditEventFilteringSettings property holds an AuditEventFiltering, keyed by the
		/// property's name constant.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public AuditEventFiltering AuditEventFilteringSettings
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(AuditEventFilteringSettingsSchemaName, out l_setting))
	            {
	                return (AuditEventFiltering)l_setting;
	            }
				// AuditEventFiltering.ManufactureInstance supplies the default filtering object on
				// first read.
				AuditEventFiltering l_object = AuditEventFiltering.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[AuditEventFilteringSettingsSchemaName] = l_object;
					SubscribeToChildObject(AuditEventFilteringSettingsSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(AuditEventFilteringSettingsSchemaName, out l_setting);
                l_isNull = IsObjectNull(AuditEventFilteringSettingsSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, AuditEventFilteringSettingsSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(AuditEventFilteringSettingsSchemaName);
	            }

	            m_objects[AuditEventFilteringSettingsSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(AuditEventFilteringSettingsSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(AuditEventFilteringSettingsSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    // The same PropertyArgs that OnChanging saw is now marked New and passed on
                    // for AuditEventFilteringSettings.
                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(AuditEventFilteringSettingsSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// ApplicationTerminationSettings section; property and type share the name, as with
		/// DefaultRules.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public ApplicationTerminationSettings ApplicationTerminationSettings
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(ApplicationTerminationSettingsSchemaName, out l_setting))
	            {
	                return (ApplicationTerminationSettings)l_setting;
	            }
				// Resolves to the ApplicationTerminationSettings type's static factory, not to
				// this property.
				ApplicationTerminationSettings l_object = ApplicationTerminationSettings.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[ApplicationTerminationSettingsSchemaName] = l_object;
					SubscribeToChildObject(ApplicationTerminationSettingsSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(ApplicationTerminationSettingsSchemaName, out l_setting);
                l_isNull = IsObjectNull(ApplicationTerminationSettingsSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, ApplicationTerminationSettingsSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(ApplicationTerminationSettingsSchemaName);
	            }

	            m_objects[ApplicationTerminationSettingsSchemaName] = value;

	            if (null == value)
	            {
	                // Removing the key after a null assignment makes IsObjectNull and the getter
	                // see ApplicationTerminationSettings as absent, not as stored null.
	                m_objects.Remove(ApplicationTerminationSettingsSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(ApplicationTerminationSettingsSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(ApplicationTerminationSettingsSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// The PDMConfiguration property holds a PDMConfigurationInfo under
		/// PDMConfigurationSchemaName.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public PDMConfigurationInfo PDMConfiguration
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(PDMConfigurationSchemaName, out l_setting))
	            {
	                return (PDMConfigurationInfo)l_setting;
	            }
				// A new PDMConfigurationInfo is built only when PDMConfiguration has no entry.
				PDMConfigurationInfo l_object = PDMConfigurationInfo.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[PDMConfigurationSchemaName] = l_object;
					SubscribeToChildObject(PDMConfigurationSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(PDMConfigurationSchemaName, out l_setting);
                l_isNull = IsObjectNull(PDMConfigurationSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, PDMConfigurationSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(PDMConfigurationSchemaName);
	            }

	            m_objects[PDMConfigurationSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(PDMConfigurationSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(PDMConfigurationSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(PDMConfigurationSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            // Undo rather than Rollback is chosen only for
                            // AomBusinessRuleViolationException raised while notifying or
                            // committing the PDMConfiguration change.
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}
		/// <summary>
		/// The UrlFilterSettings property holds a UrlFilter under UrlFilterSettingsSchemaName; last
		/// of the seventeen sections.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public UrlFilter UrlFilterSettings
		{
			get
			{
	            object l_setting;
	            if (m_objects.TryGetValue(UrlFilterSettingsSchemaName, out l_setting))
	            {
	                return (UrlFilter)l_setting;
	            }
				// UrlFilter.ManufactureInstance provides the default filter when none is stored.
				UrlFilter l_object = UrlFilter.ManufactureInstance();

				if(null != l_object)
				{
					m_objects[UrlFilterSettingsSchemaName] = l_object;
					SubscribeToChildObject(UrlFilterSettingsSchemaName, l_object);
				}

				return l_object;
			}

			set
			{
                if(null != value && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object l_setting;
                bool l_isNull = false;
                m_objects.TryGetValue(UrlFilterSettingsSchemaName, out l_setting);
                l_isNull = IsObjectNull(UrlFilterSettingsSchemaName);

                ValroTro.Aom.Events.PropertyArgs l_PropertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, UrlFilterSettingsSchemaName, true, value, l_setting, l_isNull);

	            OnChanging(this, l_PropertyArgs);

	            if (null != l_setting)
	            {
	                UnsubscribeFromChildObject(UrlFilterSettingsSchemaName);
	            }

	            // The new UrlFilter replaces the old entry here, after the old one was
	            // unsubscribed and before the new one is subscribed.
	            m_objects[UrlFilterSettingsSchemaName] = value;

	            if (null == value)
	            {
	                m_objects.Remove(UrlFilterSettingsSchemaName);
	            }

	            // Subscribe
				if (value != null)
				{
					SubscribeToChildObject(UrlFilterSettingsSchemaName, value);
				}

                // Manage transactions
                ValroTro.Aom.Transactions.Manager l_transactionManager = TransactionManager;

                try
                {
                    if (null != l_transactionManager)
                    {
                        l_transactionManager.BeginTransaction();
                    }

                    l_PropertyArgs.Type = ValroTro.Aom.Events.Action.New;
                    OnChanged(this, l_PropertyArgs);
                    OnPropertyChanged(UrlFilterSettingsSchemaName);

				    if (null != l_transactionManager)
                    {
                        l_transactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (null != l_transactionManager)
                        {
                            l_transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
			}


		}

		#endregion

		#region Object Overrides

		/// <summary>
		/// Returns the base class's Xml property, so formatting or logging a Configuration yields
		/// that value rather than the type name.
		/// </summary>
		public override String ToString()
		{
			return Xml;
		}

		#endregion

		#endregion
    }
}
