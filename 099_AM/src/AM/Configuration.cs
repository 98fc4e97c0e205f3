using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Reflection;

using Aom=ValroTro.Aom.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
	#region Configuration class

	/// <summary>
	/// Root of the configuration tree. Each child object is stored in m_objects under its schema
	/// name, created on first read, and parented to this instance so that its changes reach this
	/// object's listeners.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.Configuration")]
	public class Configuration : Aom.AomObject
	{
		// Public settings
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// Together with SubClassAssembly, this selects a derived type that ManufactureInstance
		/// builds instead of the base class. It only takes effect when both are set and the name is
		/// non-empty.
		/// </summary>
		public static  string SubClassName = null;

		// Schema Class Name
		public static string AomStaticSchemaClassName = "AM.Configuration";
        
		// Schema Property names
		public const string URMPoliciesSchemaName = "URMPolicies";
		/// <summary>
		/// Each schema name below is the key of its child in m_objects and the property name in
		/// change events. Renaming one changes both the key and what listeners receive.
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
		public const string AuditEventFilteringSettingsSchemaName = "AuditEventFilteringSettings";
		public const string ApplicationTerminationSettingsSchemaName = "ApplicationTerminationSettings";
		public const string PDMConfigurationSchemaName = "PDMConfiguration";
		public const string OnDemandConfigChangeSettingsSchemaName = "OnDemandConfigChangeSettings";
		public const string SupportedSelfElevationItemsSchemaName = "SupportedSelfElevationItems";


		// Constructor
		protected Configuration() {}

		#region Static methods

		/// <summary>
		/// This is the only way to create a Configuration, because the constructor is protected.
		/// The instance is always Reset before it is returned, including when a subclass builds it.
		/// </summary>
		public static Configuration ManufactureInstance()
		{
			// This stays null if a subclass factory returns something that is not a Configuration.
			// The check below then turns that case into an AomApplicationException.
			Configuration instance = null;

			// Check for user subclass
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// The subclass is looked up by name in the given assembly. It must expose a static
				// ManufactureInstance method, which is invoked with no target and no arguments.
				Type type		= SubClassAssembly.GetType(SubClassName);
				// The "as" cast yields null rather than throwing when the returned object is not a
				// Configuration.
				instance		= type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as Configuration;
			}
			else
			{
				// Create instance of base class
				instance										= new Configuration();
			}

			// Error check
			if ( instance == null )
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Configuration");

			// Initialise
			instance.Reset();

			// Return
			return instance;
		}
		#endregion

		#region Properties

		/// <summary>
		/// This must match AomStaticSchemaClassName and the serialization attribute,
		/// "AM.Configuration".
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName											{ get { return "AM.Configuration"; } }

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// All Configuration instances share a single schema definition.
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// Collection of URM policies in this configuration
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public URMPolicyDictionary URMPolicies
		{
			// This is a lazy getter. The first read creates an empty default, stores it, and
			// parents it without raising any change events or opening a transaction.
			get
			{
				// Check object exists
				object existingObj;
				// A stored child is returned as is. Later reads return the same object until the
				// setter replaces it.
				if ( m_objects.TryGetValue(URMPoliciesSchemaName, out existingObj) )  return (URMPolicyDictionary) existingObj;

				// Create default instance
				URMPolicyDictionary value = URMPolicyDictionary.ManufactureInstance();
				// When the factory returns null, nothing is stored, so the next read tries to
				// create it again.
				if ( value == null ) return null;
                
				// Save object
				m_objects[URMPoliciesSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(URMPoliciesSchemaName, value);
				// The child is returned only after it is stored and parented, so edits made to it
				// are already observed.
				return value;
			}
        
			// The steps here run in a fixed order: ownership check, OnChanging, then swap the
			// child, then notify inside a transaction. A listener that throws from OnChanging
			// stops the change before any state is touched.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The previous value is captured before the swap so that the event can report both
				// the old and the new child.
				m_objects.TryGetValue(URMPoliciesSchemaName, out existingValue);
				// The null state is read before the swap, so the arguments describe the state as
				// it was before the change.
				bool isNull									= IsObjectNull(URMPoliciesSchemaName);
				// This builds the arguments for the change event, holding the old and new child
				// and whether the property was null before.
				PropertyArgs args							= new PropertyArgs(this, URMPoliciesSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(URMPoliciesSchemaName);
        
				// Set property
				m_objects[URMPoliciesSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(URMPoliciesSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(URMPoliciesSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The swap has already happened at this point. The transaction covers only the
				// notifications, so Undo or Rollback is left to reverse whatever the listeners
				// recorded.
				try
				{
					// Without a transaction manager, listeners are notified with no transaction
					// around them.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// The event type is changed to Modify only after OnChanging, so pre-change and
					// post-change listeners see the same args object.
					OnChanged(this,args);
					// This is raised after OnChanged, for data-binding consumers.
					OnPropertyChanged(URMPoliciesSchemaName);

					// The transaction is committed only when every listener has returned without
					// an exception.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, while any other exception rolls the
					// transaction back. Either way the exception is passed on to the caller.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is rethrown so that the caller sees that the assignment
					// failed.
					throw e;
				}
			}
		}

		/// <summary>
		/// Collection of AM application groups in this configuration
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public ApplicationGroupDictionary ApplicationGroups
		{
			// This lazy getter works the same way as URMPolicies: the first read creates, stores
			// and parents a default, with no events raised.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned unchanged.
				if ( m_objects.TryGetValue(ApplicationGroupsSchemaName, out existingObj) )  return (ApplicationGroupDictionary) existingObj;

				// Create default instance
				ApplicationGroupDictionary value = ApplicationGroupDictionary.ManufactureInstance();
				// A null result from the factory is not cached, so creation is attempted again on
				// the next read.
				if ( value == null ) return null;
                
				// Save object
				m_objects[ApplicationGroupsSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(ApplicationGroupsSchemaName, value);
				// The child is already stored and parented when it is returned.
				return value;
			}
        
			// Assigning null removes the entry, so the next read builds a fresh default. An object
			// that is already owned elsewhere is rejected before any event is raised.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap so the event can report it.
				m_objects.TryGetValue(ApplicationGroupsSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(ApplicationGroupsSchemaName);
				// These args carry both the new and the old child to the change events.
				PropertyArgs args							= new PropertyArgs(this, ApplicationGroupsSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(ApplicationGroupsSchemaName);
        
				// Set property
				m_objects[ApplicationGroupsSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(ApplicationGroupsSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(ApplicationGroupsSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// Only the notifications run inside the transaction. The swap has already been
				// made.
				try
				{
					// The transaction is optional, and without a manager the notifications run
					// bare.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// Post-change listeners receive the same args object, now typed as Modify.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(ApplicationGroupsSchemaName);

					// Commit happens only if no listener throws.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and any other failure is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is always passed on to the caller.
					throw e;
				}
			}
		}

		/// <summary>
		/// Additional configuration data
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public ConfigurationInfo Info
		{
			// This lazy getter creates and parents a default Info on the first read, without
			// raising events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(InfoSchemaName, out existingObj) )  return (ConfigurationInfo) existingObj;

				// Create default instance
				ConfigurationInfo value = ConfigurationInfo.ManufactureInstance();
				// A null result from the factory is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[InfoSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(InfoSchemaName, value);
				// The child is returned after it has been parented.
				return value;
			}
        
			// The setter follows the same order as the other children: ownership check,
			// OnChanging, swap, then notifications inside a transaction.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(InfoSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(InfoSchemaName);
				// These are the args for the change events.
				PropertyArgs args							= new PropertyArgs(this, InfoSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(InfoSchemaName);
        
				// Set property
				m_objects[InfoSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(InfoSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(InfoSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction, and the swap is already done.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(InfoSchemaName);

					// The change is committed only if every listener succeeds.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on to the caller.
					throw e;
				}
			}
		}

		/// <summary>
		/// Default settings for AM Scripting DLL, and the configuration of default rules the scripting environment will apply
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public DefaultRules DefaultRules
		{
			// This lazy default is created on the first read, without any change events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(DefaultRulesSchemaName, out existingObj) )  return (DefaultRules) existingObj;

				// Create default instance
				DefaultRules value = DefaultRules.ManufactureInstance();
				// A null result from the factory is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[DefaultRulesSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(DefaultRulesSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// Setting null removes the child, so the next read recreates a default. An owned value
			// throws before any event is raised.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(DefaultRulesSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(DefaultRulesSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, DefaultRulesSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(DefaultRulesSchemaName);
        
				// Set property
				m_objects[DefaultRulesSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(DefaultRulesSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(DefaultRulesSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notification phase runs in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(DefaultRulesSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// Contains settings which control AM Host messages
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public MessageSettings MessageSettings
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(MessageSettingsSchemaName, out existingObj) )  return (MessageSettings) existingObj;

				// Create default instance
				MessageSettings value = MessageSettings.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[MessageSettingsSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(MessageSettingsSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(MessageSettingsSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(MessageSettingsSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, MessageSettingsSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(MessageSettingsSchemaName);
        
				// Set property
				m_objects[MessageSettingsSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(MessageSettingsSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(MessageSettingsSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(MessageSettingsSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// Contains settings for the Configuration Archiving function of AM
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public ArchivingSettings ArchivingSettings
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(ArchivingSettingsSchemaName, out existingObj) )  return (ArchivingSettings) existingObj;

				// Create default instance
				ArchivingSettings value = ArchivingSettings.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[ArchivingSettingsSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(ArchivingSettingsSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(ArchivingSettingsSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(ArchivingSettingsSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, ArchivingSettingsSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(ArchivingSettingsSchemaName);
        
				// Set property
				m_objects[ArchivingSettingsSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(ArchivingSettingsSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(ArchivingSettingsSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(ArchivingSettingsSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// Collection of User Rules in this configuration
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public UserRuleDictionary UserRules
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(UserRulesSchemaName, out existingObj) )  return (UserRuleDictionary) existingObj;

				// Create default instance
				UserRuleDictionary value = UserRuleDictionary.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[UserRulesSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(UserRulesSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(UserRulesSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(UserRulesSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, UserRulesSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(UserRulesSchemaName);
        
				// Set property
				m_objects[UserRulesSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(UserRulesSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(UserRulesSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(UserRulesSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// Collection of Group Rules in this configuration
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public GroupRuleDictionary GroupRules
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(GroupRulesSchemaName, out existingObj) )  return (GroupRuleDictionary) existingObj;

				// Create default instance
				GroupRuleDictionary value = GroupRuleDictionary.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[GroupRulesSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(GroupRulesSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(GroupRulesSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(GroupRulesSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, GroupRulesSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(GroupRulesSchemaName);
        
				// Set property
				m_objects[GroupRulesSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(GroupRulesSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(GroupRulesSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(GroupRulesSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// Collection of Device Rules in this configuration
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public DeviceRuleDictionary DeviceRules
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(DeviceRulesSchemaName, out existingObj) )  return (DeviceRuleDictionary) existingObj;

				// Create default instance
				DeviceRuleDictionary value = DeviceRuleDictionary.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[DeviceRulesSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(DeviceRulesSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(DeviceRulesSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(DeviceRulesSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, DeviceRulesSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(DeviceRulesSchemaName);
        
				// Set property
				m_objects[DeviceRulesSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(DeviceRulesSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(DeviceRulesSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(DeviceRulesSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// Collection of Custom Rules in this configuration
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public CustomRuleDictionary CustomRules
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(CustomRulesSchemaName, out existingObj) )  return (CustomRuleDictionary) existingObj;

				// Create default instance
				CustomRuleDictionary value = CustomRuleDictionary.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[CustomRulesSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(CustomRulesSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(CustomRulesSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(CustomRulesSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, CustomRulesSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(CustomRulesSchemaName);
        
				// Set property
				m_objects[CustomRulesSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(CustomRulesSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(CustomRulesSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(CustomRulesSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// Collection of Scripted Rules in this configuration
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public ScriptedRuleDictionary ScriptedRules
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(ScriptedRulesSchemaName, out existingObj) )  return (ScriptedRuleDictionary) existingObj;

				// Create default instance
				ScriptedRuleDictionary value = ScriptedRuleDictionary.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[ScriptedRulesSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(ScriptedRulesSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(ScriptedRulesSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(ScriptedRulesSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, ScriptedRulesSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(ScriptedRulesSchemaName);
        
				// Set property
				m_objects[ScriptedRulesSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(ScriptedRulesSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(ScriptedRulesSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(ScriptedRulesSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// Collection of Process Rules in this configuration
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public ProcessRuleDictionary ProcessRules
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(ProcessRulesSchemaName, out existingObj) )  return (ProcessRuleDictionary) existingObj;

				// Create default instance
				ProcessRuleDictionary value = ProcessRuleDictionary.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[ProcessRulesSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(ProcessRulesSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(ProcessRulesSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(ProcessRulesSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, ProcessRulesSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(ProcessRulesSchemaName);
        
				// Set property
				m_objects[ProcessRulesSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(ProcessRulesSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(ProcessRulesSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(ProcessRulesSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// Collection of Engineering Keys in this configuration
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public EngineeringKeyCollection EngineeringKeys
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(EngineeringKeysSchemaName, out existingObj) )  return (EngineeringKeyCollection) existingObj;

				// Create default instance
				EngineeringKeyCollection value = EngineeringKeyCollection.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[EngineeringKeysSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(EngineeringKeysSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(EngineeringKeysSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(EngineeringKeysSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, EngineeringKeysSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(EngineeringKeysSchemaName);
        
				// Set property
				m_objects[EngineeringKeysSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(EngineeringKeysSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(EngineeringKeysSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(EngineeringKeysSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// This node defines processes that will be excluded from auditing, applying, or both
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public AuditEventFiltering AuditEventFilteringSettings
		{
			// This lazy default is created on the first read, without events. The property name
			// differs from its type, AuditEventFiltering.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(AuditEventFilteringSettingsSchemaName, out existingObj) )  return (AuditEventFiltering) existingObj;

				// Create default instance
				AuditEventFiltering value = AuditEventFiltering.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[AuditEventFilteringSettingsSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(AuditEventFilteringSettingsSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(AuditEventFilteringSettingsSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(AuditEventFilteringSettingsSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, AuditEventFilteringSettingsSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(AuditEventFilteringSettingsSchemaName);
        
				// Set property
				m_objects[AuditEventFilteringSettingsSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(AuditEventFilteringSettingsSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(AuditEventFilteringSettingsSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(AuditEventFilteringSettingsSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// Contains settings for the Process Termination function of AM
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public ApplicationTerminationSettings ApplicationTerminationSettings
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(ApplicationTerminationSettingsSchemaName, out existingObj) )  return (ApplicationTerminationSettings) existingObj;

				// Create default instance
				ApplicationTerminationSettings value = ApplicationTerminationSettings.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[ApplicationTerminationSettingsSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(ApplicationTerminationSettingsSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(ApplicationTerminationSettingsSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(ApplicationTerminationSettingsSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, ApplicationTerminationSettingsSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(ApplicationTerminationSettingsSchemaName);
        
				// Set property
				m_objects[ApplicationTerminationSettingsSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(ApplicationTerminationSettingsSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(ApplicationTerminationSettingsSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(ApplicationTerminationSettingsSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// PDM (Privilege Data Manager) specific settings
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public PDMConfigurationInfo PDMConfiguration
		{
			// This lazy default is created on the first read, without events. The type here is
			// PDMConfigurationInfo.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(PDMConfigurationSchemaName, out existingObj) )  return (PDMConfigurationInfo) existingObj;

				// Create default instance
				PDMConfigurationInfo value = PDMConfigurationInfo.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[PDMConfigurationSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(PDMConfigurationSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(PDMConfigurationSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(PDMConfigurationSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, PDMConfigurationSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(PDMConfigurationSchemaName);
        
				// Set property
				m_objects[PDMConfigurationSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(PDMConfigurationSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(PDMConfigurationSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(PDMConfigurationSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// This node specifies intervals for automatic configuration refreshes
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public OnDemandConfigChangeSettings OnDemandConfigChangeSettings
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(OnDemandConfigChangeSettingsSchemaName, out existingObj) )  return (OnDemandConfigChangeSettings) existingObj;

				// Create default instance
				OnDemandConfigChangeSettings value = OnDemandConfigChangeSettings.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[OnDemandConfigChangeSettingsSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(OnDemandConfigChangeSettingsSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(OnDemandConfigChangeSettingsSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(OnDemandConfigChangeSettingsSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, OnDemandConfigChangeSettingsSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(OnDemandConfigChangeSettingsSchemaName);
        
				// Set property
				m_objects[OnDemandConfigChangeSettingsSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(OnDemandConfigChangeSettingsSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(OnDemandConfigChangeSettingsSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(OnDemandConfigChangeSettingsSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		/// <summary>
		/// All supported Win32 calls from ShellExecute() and RegisterApplicationRestart()
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public SupportedSelfElevationItemCollection SupportedSelfElevationItems
		{
			// This lazy default is created on the first read, without events.
			get
			{
				// Check object exists
				object existingObj;
				// The stored child is returned.
				if ( m_objects.TryGetValue(SupportedSelfElevationItemsSchemaName, out existingObj) )  return (SupportedSelfElevationItemCollection) existingObj;

				// Create default instance
				SupportedSelfElevationItemCollection value = SupportedSelfElevationItemCollection.ManufactureInstance();
				// A null result is not cached.
				if ( value == null ) return null;
                
				// Save object
				m_objects[SupportedSelfElevationItemsSchemaName] = value;
        
				// Parent the object
				SubscribeToChildObject(SupportedSelfElevationItemsSchemaName, value);
				// The child is returned once it is parented.
				return value;
			}
        
			// The setter follows the same order and null handling as the other children.
			set
			{
				// Ensure an already owned object is not being re-parented
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				// Event Args
				object existingValue;
				// The old value is captured before the swap.
				m_objects.TryGetValue(SupportedSelfElevationItemsSchemaName, out existingValue);
				// This records whether the property was null before the change.
				bool isNull									= IsObjectNull(SupportedSelfElevationItemsSchemaName);
				// These are the change event args.
				PropertyArgs args							= new PropertyArgs(this, SupportedSelfElevationItemsSchemaName, true, value, existingValue, isNull);
        
				// Check for modification server request subscriber
				OnChanging(this,args);

				// Unsubscribe if already parented
				if ( existingValue != null )
					UnsubscribeFromChildObject(SupportedSelfElevationItemsSchemaName);
        
				// Set property
				m_objects[SupportedSelfElevationItemsSchemaName] = value;
        
				// Remove from hash
				if ( value == null ) m_objects.Remove(SupportedSelfElevationItemsSchemaName);
        
				// Parent the object
				if ( value != null ) SubscribeToChildObject(SupportedSelfElevationItemsSchemaName, value);

				// Notify listeners
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				// The notifications run in a transaction.
				try
				{
					// The transaction is optional.
					if ( manager != null ) manager.BeginTransaction();

					// Notify listeners
					args.Type								= ValroTro.Aom.Events.Action.Modify;
					// This notifies the post-change listeners.
					OnChanged(this,args);
					// This is raised after OnChanged.
					OnPropertyChanged(SupportedSelfElevationItemsSchemaName);

					// The change is committed only on success.
					if ( manager != null ) manager.Commit();
				}
				catch ( Exception e )
				{
					// A business rule violation is undone, and anything else is rolled back.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null ) manager.Undo();
					}
					else
					{
						if ( manager != null ) manager.Rollback();
					}

					// The exception is passed on.
					throw e;
				}
			}
		}

		#endregion

		#region ToString

		/// <summary>
		/// This returns the serialized XML of the whole configuration rather than a short label, so
		/// it can be large.
		/// </summary>
		public override string ToString() 
		{
			// Reading Xml may go through the lazy getters of the children.
			return Xml;
		}
		#endregion
	}
	#endregion

}
