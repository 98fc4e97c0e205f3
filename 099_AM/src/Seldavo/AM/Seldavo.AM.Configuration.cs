/*
 * Holds an AM.Configuration object graph as a set of named child objects, each kept in the
 * inherited m_objects dictionary under one of the schema-name string constants declared here.
 * Instances come from the static ManufactureInstance. When the static SubClassAssembly and
 * SubClassName are set, it reflects into that type's own ManufactureInstance; otherwise it builds
 * this class directly, and on both routes it calls Reset before returning. Each child property
 * creates its object on first read and subscribes to it. Each setter refuses already-owned
 * objects, raises OnChanging, swaps the stored child and its subscription, then raises OnChanged
 * and OnPropertyChanged inside a transaction when a TransactionManager is present. A business rule
 * violation there triggers Undo, any other failure triggers Rollback, and the exception is
 * rethrown.
 */
using System;
using System.Reflection;
namespace Seldavo.AM
{
	/// <summary>
	/// Serializable AomObject whose XML class name AM.Configuration appears in three places: this
	/// attribute, AomSchemaClassName and AomStaticSchemaClassName. The three strings are written
	/// separately, so renaming one without the others makes them disagree.
	/// </summary>
	[System.Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.Configuration")]
	public class Configuration
		: ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Abstraction mechanism - Sub-class Assembly
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// Abstraction mechanism - Sub-class Name
		/// </summary>
		public static string SubClassName;
		/// <summary>
		/// Aom Aom Type Constants
		/// </summary>
		public const string URMPoliciesSchemaName = "URMPolicies";
		/// <summary>
		/// Each of these names is used three ways by its property: as the m_objects key, as the
		/// name passed to SubscribeToChildObject and UnsubscribeFromChildObject, and as the
		/// property name in PropertyArgs and OnPropertyChanged. Changing a value therefore changes
		/// the key under which a stored child is found.
		/// </summary>
		public const string ApplicationGroupsSchemaName = "ApplicationGroups";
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
		public const string EngineeringKeysSchemaName = "EngineeringKeys";
		/// <summary>
		/// Keys follow the property name, not the stored type: AuditEventFilteringSettings holds an
		/// AuditEventFiltering, and PDMConfiguration holds a PDMConfigurationInfo.
		/// </summary>
		public const string AuditEventFilteringSettingsSchemaName = "AuditEventFilteringSettings";
		public const string ApplicationTerminationSettingsSchemaName = "ApplicationTerminationSettings";
		public const string PDMConfigurationSchemaName = "PDMConfiguration";
		public const string OnDemandConfigChangeSettingsSchemaName = "OnDemandConfigChangeSettings";
		/// <summary>
		/// Aom Object Instantiation (Internal users)
		/// </summary>
		protected Configuration () {}
		/// <summary>
		/// Factory Method / Constructor
		/// </summary>
		public static Configuration ManufactureInstance ()
		{
			// Factory used in place of the protected constructor: it picks the subclass route or
			// the plain route, checks the result, then resets it. The result starts as null so
			// that any path that fails to yield a Configuration reaches the throw below.
			Configuration instance = null;
			// All three conditions must hold for the subclass route. An assembly with a null or
			// empty SubClassName, or a name with no assembly, falls through to constructing this
			// base class. For example, SubClassAssembly set and SubClassName = "" takes the else
			// branch.
			if (Configuration.SubClassAssembly != null && 
				Configuration.SubClassName != null && 
				Configuration.SubClassName.Length > 0)
			{
				// SubClassName is resolved by Assembly.GetType inside SubClassAssembly only. It
				// must therefore be a name GetType can find there, and that type must have a
				// ManufactureInstance member that InvokeMember can call with no target and no
				// arguments.
				Type type = Configuration.SubClassAssembly.GetType (Configuration.SubClassName);
				// The target argument is null, so a static ManufactureInstance is what gets
				// called. The as-cast turns a null return, or any returned object that is not a
				// Configuration, into null, which the check below reports.
				instance = type.InvokeMember(
					"ManufactureInstance", 
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					null) as Configuration;
			}
			else
			{
				// Plain route. Code outside the class hierarchy can only reach the protected
				// constructor through this method.
				instance = new Configuration ();
			}
			// Only the subclass route can leave instance null here, through a null return or a
			// failed as-cast. The message names Configuration whichever type was requested.
			if (instance == null)
			{
				throw new ValroTro.Aom.AomApplicationException (
                    "ERROR: Failed to create an instance of class Configuration");
			}
			// Reset runs on every instance before it is returned, including one built by the
			// subclass's own ManufactureInstance. A subclass factory that already resets its
			// object will therefore see Reset applied a second time.
			instance.Reset ();
			return instance;
		}
		/// <summary>
		/// Schema Class Name
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Returns the same literal as the class attribute and AomStaticSchemaClassName. A
				// subclass produced through SubClassName inherits this value unless it overrides
				// the property.
				return "AM.Configuration";
			}
		}
		/// <summary>
		/// Schema Definition Properties
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// The definition comes from AMSchema.Definition rather than from per-instance
				// state, so every instance and subclass reads it from the same source.
				return AMSchema.Definition;
			}
		}
		/// <summary>
		/// Property: URMPolicies
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public URMPolicyDictionary URMPolicies
		{
			get
			{
				object obj;
				// A missing key means either no child has been created yet or the child was
				// cleared by assigning null. In both cases a new URMPolicyDictionary is made
				// below.
				if (m_objects.TryGetValue (Configuration.URMPoliciesSchemaName, out obj))
				{
					// Direct cast: whatever is stored under this key must be a
					// URMPolicyDictionary, or the cast throws InvalidCastException.
					return (URMPolicyDictionary) obj;
				}
				// The new child is stored and subscribed only when the factory returns non-null. A
				// null result goes back to the caller without being cached, so the next read calls
				// the factory again. Reading never raises change events or opens a transaction,
				// even when it creates and attaches a child.
				URMPolicyDictionary propValue = URMPolicyDictionary.ManufactureInstance ();
				if (propValue != null)
				{
					// Storing first and subscribing second mirrors the setter's order, so both
					// paths leave the same state: the key is present and the child is subscribed.
					m_objects [Configuration.URMPoliciesSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.URMPoliciesSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				// The ownership check runs before any state is read or changed. A rejected value
				// therefore leaves the stored child, its subscription and the events untouched.
				// Null passes the check and means clear.
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				// oldObject stays null when the key is absent, for example on the first assignment
				// before any read has created a child.
				m_objects.TryGetValue (Configuration.URMPoliciesSchemaName, out oldObject);
				// oldNull is taken from the base class's IsObjectNull for this key, not derived
				// from oldObject. Both are handed to the event args so listeners see the prior
				// state.
				oldNull = IsObjectNull (Configuration.URMPoliciesSchemaName);
				// The args carry this object, the key, a true flag, the new value and the old
				// values. The same instance is reused later for OnChanged, with only its Type
				// changed.
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.URMPoliciesSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				// OnChanging runs before anything is modified. If a handler throws, the exception
				// leaves the setter with the old child still stored and subscribed, and no
				// transaction has been started.
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					// Only an existing child is unsubscribed. On first assignment oldObject is
					// null, so this step is skipped.
					UnsubscribeFromChildObject (Configuration.URMPoliciesSchemaName);
				}
				// Writing and then removing for null leaves the key absent rather than holding
				// null. A later read of URMPolicies therefore builds a fresh dictionary instead of
				// returning null.
				m_objects [Configuration.URMPoliciesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.URMPoliciesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.URMPoliciesSchemaName, 
						value);
				}
				// By this point the dictionary and subscriptions already hold the new child. Only
				// the notifications below run inside the transaction.
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					// With no TransactionManager the events still fire, just without
					// BeginTransaction, Commit, Undo or Rollback.
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					// Type is overwritten on the args built above before OnChanged sees them.
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					// OnPropertyChanged follows OnChanged with the same key, so the Aom change
					// event and the property-name notification both use the schema name.
					OnPropertyChanged (Configuration.URMPoliciesSchemaName);
					if (tm != null)
					{
						// Commit is reached only if OnChanged and OnPropertyChanged both returned
						// normally.
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					// The exception type alone chooses the path: a business rule violation ends in
					// Undo, anything else in Rollback. In both cases the caught exception is
					// thrown on to the caller.
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: ApplicationGroups
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public ApplicationGroupDictionary ApplicationGroups
		{
			get
			{
				object obj;
				// Same lazy pattern as URMPolicies. The first read creates an
				// ApplicationGroupDictionary, stores it under ApplicationGroups and subscribes to
				// it; later reads return the stored object.
				if (m_objects.TryGetValue (Configuration.ApplicationGroupsSchemaName, out obj))
				{
					return (ApplicationGroupDictionary) obj;
				}
				ApplicationGroupDictionary propValue = ApplicationGroupDictionary.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.ApplicationGroupsSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.ApplicationGroupsSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				// A value with IsOwned true throws AomObjectAlreadyOwnedException at once. No
				// OnChanging is raised, and the current groups stay in place.
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.ApplicationGroupsSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.ApplicationGroupsSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.ApplicationGroupsSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.ApplicationGroupsSchemaName);
				}
				// Assigning null removes the key, so the next read of ApplicationGroups gets a new
				// object from ApplicationGroupDictionary.ManufactureInstance.
				m_objects [Configuration.ApplicationGroupsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.ApplicationGroupsSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.ApplicationGroupsSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.ApplicationGroupsSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					// When TransactionManager is null, both Undo and Rollback are skipped and the
					// exception is simply rethrown.
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: Info
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public ConfigurationInfo Info
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.InfoSchemaName, out obj))
				{
					return (ConfigurationInfo) obj;
				}
				// ConfigurationInfo is created through its own factory, not a constructor. If the
				// factory returns null, the caller gets null and nothing is cached.
				ConfigurationInfo propValue = ConfigurationInfo.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.InfoSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.InfoSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.InfoSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.InfoSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.InfoSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				// Handlers of OnChanging see the previous Info as oldObject and the proposed value
				// before the swap is made.
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.InfoSchemaName);
				}
				m_objects [Configuration.InfoSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.InfoSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.InfoSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					// Type changes on the same PropertyArgs object that was given to OnChanging. A
					// handler that kept that reference will see the new Type.
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.InfoSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: DefaultRules
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public DefaultRules DefaultRules
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.DefaultRulesSchemaName, out obj))
				{
					return (DefaultRules) obj;
				}
				// The type name is namespace-qualified because the property and its type share the
				// name DefaultRules. The qualified form names the type's static factory without
				// ambiguity.
				DefaultRules propValue = Seldavo.AM.DefaultRules.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.DefaultRulesSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.DefaultRulesSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				// The ownership check comes first, so an AomObjectAlreadyOwnedException leaves
				// DefaultRules exactly as it was.
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.DefaultRulesSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.DefaultRulesSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.DefaultRulesSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					// The old child is unsubscribed by key before the new one is stored and
					// subscribed under that same key.
					UnsubscribeFromChildObject (Configuration.DefaultRulesSchemaName);
				}
				m_objects [Configuration.DefaultRulesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.DefaultRulesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.DefaultRulesSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						// BeginTransaction is called only after the swap. A failure in the
						// ownership check or in OnChanging therefore never opens a transaction.
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.DefaultRulesSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: MessageSettings
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public MessageSettings MessageSettings
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.MessageSettingsSchemaName, out obj))
				{
					return (MessageSettings) obj;
				}
				// Qualified for the same reason as DefaultRules: the property MessageSettings has
				// the same name as its type.
				MessageSettings propValue = Seldavo.AM.MessageSettings.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.MessageSettingsSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.MessageSettingsSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.MessageSettingsSchemaName, out oldObject);
				// IsObjectNull is asked after TryGetValue. On first assignment oldObject is null,
				// and oldNull reflects the base class's view of the missing key.
				oldNull = IsObjectNull (Configuration.MessageSettingsSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.MessageSettingsSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.MessageSettingsSchemaName);
				}
				// Setting MessageSettings to null first writes null through the indexer, then
				// Remove drops the entry, leaving m_objects with no MessageSettings key at all.
				m_objects [Configuration.MessageSettingsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.MessageSettingsSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.MessageSettingsSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.MessageSettingsSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					// Example: with a manager present, an OnChanged handler throws
					// AomBusinessRuleViolationException. Commit is skipped, Undo runs, and the
					// same exception leaves the setter. Nothing in this setter puts the old object
					// back into m_objects; any restoring is left to Undo.
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: ArchivingSettings
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public ArchivingSettings ArchivingSettings
		{
			get
			{
				object obj;
				// A missing key sends every read to the factory until the factory yields a
				// non-null ArchivingSettings.
				if (m_objects.TryGetValue (Configuration.ArchivingSettingsSchemaName, out obj))
				{
					return (ArchivingSettings) obj;
				}
				ArchivingSettings propValue = Seldavo.AM.ArchivingSettings.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.ArchivingSettingsSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.ArchivingSettingsSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				// Null is allowed through this check and becomes a clear of the ArchivingSettings
				// entry below.
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.ArchivingSettingsSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.ArchivingSettingsSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.ArchivingSettingsSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				// The OnChanging call sits between capturing the old value and changing m_objects.
				// A handler can observe the change or reject it by throwing, but cannot see a
				// half-applied state.
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.ArchivingSettingsSchemaName);
				}
				m_objects [Configuration.ArchivingSettingsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.ArchivingSettingsSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.ArchivingSettingsSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					// OnChanged is raised with the key ArchivingSettings and the new value even
					// when that value is null, meaning the settings were just cleared.
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.ArchivingSettingsSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: UserRules
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public UserRuleDictionary UserRules
		{
			get
			{
				object obj;
				// The rule properties UserRules, GroupRules, DeviceRules, CustomRules,
				// ScriptedRules and ProcessRules share this exact get and set shape, differing
				// only in key and type. A change to one usually belongs in all of them.
				if (m_objects.TryGetValue (Configuration.UserRulesSchemaName, out obj))
				{
					return (UserRuleDictionary) obj;
				}
				UserRuleDictionary propValue = UserRuleDictionary.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.UserRulesSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.UserRulesSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				// The old value is captured before OnChanging runs, so it is the value stored at
				// entry to the setter.
				m_objects.TryGetValue (Configuration.UserRulesSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.UserRulesSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.UserRulesSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					// Skipping the unsubscribe when oldObject is null avoids unsubscribing a key
					// that has no child.
					UnsubscribeFromChildObject (Configuration.UserRulesSchemaName);
				}
				m_objects [Configuration.UserRulesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.UserRulesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.UserRulesSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					// The transaction brackets only OnChanged, OnPropertyChanged and Commit. The
					// swap of UserRules has already happened above it.
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.UserRulesSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					// Undo is used only for AomBusinessRuleViolationException. Every other
					// exception type, including the framework's own, goes to Rollback.
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: GroupRules
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public GroupRuleDictionary GroupRules
		{
			get
			{
				object obj;
				// First read creates a GroupRuleDictionary through its factory; subsequent reads
				// return that same stored instance until a setter replaces or clears it.
				if (m_objects.TryGetValue (Configuration.GroupRulesSchemaName, out obj))
				{
					return (GroupRuleDictionary) obj;
				}
				GroupRuleDictionary propValue = GroupRuleDictionary.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.GroupRulesSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.GroupRulesSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.GroupRulesSchemaName, out oldObject);
				// oldNull and oldObject can disagree in principle, because one comes from
				// IsObjectNull and the other from the raw dictionary. Both are passed on
				// unchanged.
				oldNull = IsObjectNull (Configuration.GroupRulesSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.GroupRulesSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.GroupRulesSchemaName);
				}
				// After these two steps the key holds the new GroupRuleDictionary, or is absent if
				// null was assigned.
				m_objects [Configuration.GroupRulesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.GroupRulesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.GroupRulesSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						// The transaction is started only when a manager exists. Commit and the
						// catch branches make the same null check, so a missing manager never
						// causes a call on null.
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.GroupRulesSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: DeviceRules
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public DeviceRuleDictionary DeviceRules
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.DeviceRulesSchemaName, out obj))
				{
					return (DeviceRuleDictionary) obj;
				}
				// The factory result is cached only when non-null, so a DeviceRuleDictionary that
				// cannot be created is retried on every read.
				DeviceRuleDictionary propValue = DeviceRuleDictionary.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.DeviceRulesSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.DeviceRulesSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.DeviceRulesSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.DeviceRulesSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.DeviceRulesSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.DeviceRulesSchemaName);
				}
				// Replacing DeviceRules with a different dictionary detaches the old one first;
				// the old object is no longer subscribed after this setter.
				m_objects [Configuration.DeviceRulesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.DeviceRulesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.DeviceRulesSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					// Setting Type just before OnChanged marks these args as the after-change
					// notification, as opposed to the OnChanging call that used them earlier.
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.DeviceRulesSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: CustomRules
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public CustomRuleDictionary CustomRules
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.CustomRulesSchemaName, out obj))
				{
					return (CustomRuleDictionary) obj;
				}
				// Same lazy creation and subscription as the other rule dictionaries, keyed by
				// CustomRules.
				CustomRuleDictionary propValue = CustomRuleDictionary.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.CustomRulesSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.CustomRulesSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.CustomRulesSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.CustomRulesSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.CustomRulesSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				// If an OnChanging handler throws, CustomRules keeps its previous child and
				// subscription, because no mutation has happened yet.
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.CustomRulesSchemaName);
				}
				m_objects [Configuration.CustomRulesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.CustomRulesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.CustomRulesSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.CustomRulesSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							// Rollback is the path for any non-business-rule exception raised by
							// OnChanged, OnPropertyChanged or Commit itself.
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: ScriptedRules
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public ScriptedRuleDictionary ScriptedRules
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.ScriptedRulesSchemaName, out obj))
				{
					// The cast assumes only a ScriptedRuleDictionary is ever stored under this
					// key. The getter and setter here are the only writers shown for it.
					return (ScriptedRuleDictionary) obj;
				}
				ScriptedRuleDictionary propValue = ScriptedRuleDictionary.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.ScriptedRulesSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.ScriptedRulesSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.ScriptedRulesSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.ScriptedRulesSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.ScriptedRulesSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.ScriptedRulesSchemaName);
				}
				// Clearing ScriptedRules removes the entry, and a later read quietly recreates it
				// through ScriptedRuleDictionary.ManufactureInstance.
				m_objects [Configuration.ScriptedRulesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.ScriptedRulesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.ScriptedRulesSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.ScriptedRulesSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					// Example: Commit throws a non-business-rule exception. Rollback runs, then
					// that exception reaches the caller of the ScriptedRules setter.
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: ProcessRules
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public ProcessRuleDictionary ProcessRules
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.ProcessRulesSchemaName, out obj))
				{
					return (ProcessRuleDictionary) obj;
				}
				// ProcessRuleDictionary is built through its factory on first access and then
				// subscribed under ProcessRules.
				ProcessRuleDictionary propValue = ProcessRuleDictionary.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.ProcessRulesSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.ProcessRulesSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.ProcessRulesSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.ProcessRulesSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.ProcessRulesSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.ProcessRulesSchemaName);
				}
				// The write-then-remove pair is what keeps a null assignment from leaving a null
				// entry in m_objects.
				m_objects [Configuration.ProcessRulesSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.ProcessRulesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.ProcessRulesSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					// OnPropertyChanged is raised inside the transaction, so an exception from one
					// of its handlers also leads to Undo or Rollback.
					OnPropertyChanged (Configuration.ProcessRulesSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: EngineeringKeys
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public EngineeringKeyCollection EngineeringKeys
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.EngineeringKeysSchemaName, out obj))
				{
					return (EngineeringKeyCollection) obj;
				}
				// EngineeringKeyCollection is a collection type rather than a dictionary, but it
				// is stored, cast and subscribed exactly like the dictionary children.
				EngineeringKeyCollection propValue = EngineeringKeyCollection.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.EngineeringKeysSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.EngineeringKeysSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.EngineeringKeysSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.EngineeringKeysSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.EngineeringKeysSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.EngineeringKeysSchemaName);
				}
				// A non-null EngineeringKeyCollection replaces any previous one. It is stored and
				// then subscribed, as in the getter.
				m_objects [Configuration.EngineeringKeysSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.EngineeringKeysSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.EngineeringKeysSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.EngineeringKeysSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						// Undo runs only for business rule violations raised after
						// BeginTransaction. The ownership check at the top of this setter throws
						// before any transaction exists.
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: AuditEventFilteringSettings
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public AuditEventFiltering AuditEventFilteringSettings
		{
			get
			{
				object obj;
				// The key is AuditEventFilteringSettings, but the stored object is an
				// AuditEventFiltering, so the cast and factory use that type.
				if (m_objects.TryGetValue (Configuration.AuditEventFilteringSettingsSchemaName, out obj))
				{
					return (AuditEventFiltering) obj;
				}
				AuditEventFiltering propValue = AuditEventFiltering.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.AuditEventFilteringSettingsSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.AuditEventFilteringSettingsSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.AuditEventFilteringSettingsSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.AuditEventFilteringSettingsSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.AuditEventFilteringSettingsSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.AuditEventFilteringSettingsSchemaName);
				}
				// Events and the key both use AuditEventFilteringSettings, so listeners never see
				// the type name AuditEventFiltering as the property name.
				m_objects [Configuration.AuditEventFilteringSettingsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.AuditEventFilteringSettingsSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.AuditEventFilteringSettingsSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					// Same OnChanged, OnPropertyChanged, Commit sequence as every other child
					// setter in this class.
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.AuditEventFilteringSettingsSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: ApplicationTerminationSettings
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public ApplicationTerminationSettings ApplicationTerminationSettings
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.ApplicationTerminationSettingsSchemaName, out obj))
				{
					return (ApplicationTerminationSettings) obj;
				}
				// Namespace-qualified because the property ApplicationTerminationSettings shares
				// its name with the type whose factory is called.
				ApplicationTerminationSettings propValue = Seldavo.AM.ApplicationTerminationSettings.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.ApplicationTerminationSettingsSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.ApplicationTerminationSettingsSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				// Ownership is checked on the incoming value only. The currently stored
				// ApplicationTerminationSettings is not inspected here.
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.ApplicationTerminationSettingsSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.ApplicationTerminationSettingsSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.ApplicationTerminationSettingsSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.ApplicationTerminationSettingsSchemaName);
				}
				m_objects [Configuration.ApplicationTerminationSettingsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.ApplicationTerminationSettingsSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.ApplicationTerminationSettingsSchemaName, 
						value);
				}
				// The manager is read once into tm, so BeginTransaction, Commit, Undo and Rollback
				// all go to the same object even if TransactionManager changes meanwhile.
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.ApplicationTerminationSettingsSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: PDMConfiguration
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public PDMConfigurationInfo PDMConfiguration
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.PDMConfigurationSchemaName, out obj))
				{
					return (PDMConfigurationInfo) obj;
				}
				// Key and property are PDMConfiguration, but the stored type is
				// PDMConfigurationInfo, created through that type's factory.
				PDMConfigurationInfo propValue = PDMConfigurationInfo.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.PDMConfigurationSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.PDMConfigurationSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.PDMConfigurationSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.PDMConfigurationSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.PDMConfigurationSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.PDMConfigurationSchemaName);
				}
				// As in every setter, null ends with the key removed and a non-null value ends
				// stored and subscribed.
				m_objects [Configuration.PDMConfigurationSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.PDMConfigurationSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.PDMConfigurationSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					OnPropertyChanged (Configuration.PDMConfigurationSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					// Either branch leaves the PDMConfiguration assignment in m_objects as made
					// above. Any restoring is up to Undo or Rollback in the manager.
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					throw ae;
				}
			}
		}/// <summary>
		/// Property: OnDemandConfigChangeSettings
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
		[System.ComponentModel.Browsable(false)]
		public OnDemandConfigChangeSettings OnDemandConfigChangeSettings
		{
			get
			{
				object obj;
				if (m_objects.TryGetValue (Configuration.OnDemandConfigChangeSettingsSchemaName, out obj))
				{
					return (OnDemandConfigChangeSettings) obj;
				}
				// Qualified because the property OnDemandConfigChangeSettings has the same name as
				// its type.
				OnDemandConfigChangeSettings propValue = Seldavo.AM.OnDemandConfigChangeSettings.ManufactureInstance ();
				if (propValue != null)
				{
					m_objects [Configuration.OnDemandConfigChangeSettingsSchemaName] = propValue;
					SubscribeToChildObject (
						Configuration.OnDemandConfigChangeSettingsSchemaName, 
						propValue);
				}
				return propValue;
			}
			set
			{
				if (((value != null) && value.IsOwned))
					{
						/* The incoming object is already been owned - we can only DUPLICATE it */
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException ();
                    }
				object oldObject;
				bool oldNull = false;
				m_objects.TryGetValue (Configuration.OnDemandConfigChangeSettingsSchemaName, out oldObject);
				oldNull = IsObjectNull (Configuration.OnDemandConfigChangeSettingsSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyArgs = 
					new ValroTro.Aom.Events.PropertyArgs (
						this, 
						Configuration.OnDemandConfigChangeSettingsSchemaName, 
						true, 
						value, 
						oldObject, 
						oldNull);
				// OnChanging receives the old OnDemandConfigChangeSettings and the new value
				// before the dictionary or subscriptions change.
				OnChanging (this, propertyArgs);
				if (oldObject != null)
				{
					UnsubscribeFromChildObject (Configuration.OnDemandConfigChangeSettingsSchemaName);
				}
				m_objects [Configuration.OnDemandConfigChangeSettingsSchemaName] = value;
				if (value == null)
				{
					m_objects.Remove (Configuration.OnDemandConfigChangeSettingsSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject (
						Configuration.OnDemandConfigChangeSettingsSchemaName, 
						value);
				}
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction ();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.OnChangedBeforeChildNotifications;
					OnChanged (this, propertyArgs);
					// The property-name notification uses the OnDemandConfigChangeSettings key,
					// the same string used for storage and subscription.
					OnPropertyChanged (Configuration.OnDemandConfigChangeSettingsSchemaName);
					if (tm != null)
					{
						tm.Commit ();
					}
				}
				catch (Exception ae)
				{
					if (ae is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{							
							tm.Undo ();
						}
					}
					else
					{
						if (tm != null)
						{							
							tm.Rollback ();
						}
					}
					// The exception is thrown on only after Undo or Rollback has run, so callers
					// see it after the transaction has been handled.
					throw ae;
				}
			}
		}
		/// <summary>
		/// ToString Method Implementation
		/// </summary>
		public override string ToString ()
		{
			// Returns the base class's Xml property, so string formatting a Configuration produces
			// its XML form rather than the type name.
			return base.Xml;
		}
		/// <summary>
		/// Static Aom Schema Class Name - for use in situations we wish to ignore classes that
		/// we can't see (visible) or otherwise.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.Configuration";
	}
}
