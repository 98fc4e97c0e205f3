/*
 * Models the root of a configuration tree as an AomObject whose child sections live in the base
 * dictionary m_objects, keyed by schema-name constants. Instances come only from
 * ManufactureInstance, which may hand creation to a subclass named by the two static fields and
 * then calls Reset. Each child getter creates its section on first read through that type's
 * ManufactureInstance, stores it and subscribes to it. Each setter rejects an owned value, raises
 * OnChanging, swaps the entry and its subscription, then raises OnChanged and OnPropertyChanged
 * inside a transaction when a manager exists, undoing or rolling back and rethrowing on failure.
 */
using Brisafen.AM;

namespace Brisafen.AM
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Xml;
    using System.Reflection;

    using ValroTro.Aom;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Transactions;
    using Action = ValroTro.Aom.Events.Action;

	///<summary>
	///<para>
	///Root element of a configuration.
	///</para>
	///</summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName="AM.Configuration")]
	public  class Configuration : AomObject
	{
		#region SubClassOverload Properties

		/// <summary>
		/// Together with SubClassName, this selects a replacement type for ManufactureInstance.
		/// Both fields are static, so a value set here affects every later factory call in the
		/// process, not just one configuration. Left null, the factory builds a plain
		/// Configuration.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// Type name looked up in SubClassAssembly. A null or empty name turns the subclass path
		/// off even when the assembly is set. The named type needs a parameterless static
		/// ManufactureInstance; if that method returns something that is not a Configuration, the
		/// factory throws AomApplicationException.
		/// </summary>
		public static string SubClassName = null;

		#endregion

		#region Private Members

		/// <summary>
		/// Protected, so code outside the class hierarchy cannot construct a configuration directly
		/// and has to use ManufactureInstance, where Reset is applied. A subclass used by the
		/// factory can still chain to this constructor.
		/// </summary>
		protected Configuration()
		{
		}

		#endregion // Private Members

		#region Static Methods

		/// <summary>
		/// Hides the base factory with new, so Configuration.ManufactureInstance yields a
		/// Configuration-typed result. One of two branches produces an instance, both meet at a
		/// single null check, and the instance is reset before it is returned, so a successful call
		/// never returns null.
		/// </summary>
		public static new Configuration ManufactureInstance()
 		{
 	    	// Stays null until a branch assigns it; the shared null check below relies on this
 	    	// starting value.
 	    	Configuration aomObject = null;

 			// All three tests must pass to use a subclass. For example, if SubClassAssembly is set
 			// but SubClassName is null, the test fails and a plain Configuration is built instead.
 			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
 			{
 	      		// The lookup searches only the configured assembly, so the subclass must be
 	      		// defined in SubClassAssembly itself.
 	      		Type t = SubClassAssembly.GetType(SubClassName);
 			  	// Calls the subclass's parameterless ManufactureInstance by reflection with a null
 			  	// target and no arguments, so that member must be static. The as cast turns any
 			  	// result that is not a Configuration into null instead of throwing.
 			  	aomObject = t.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as Configuration;
 	      		// A null here is left for the shared check below to turn into an exception.
 	      		if (aomObject == null)
 	      		{
 	          		// Cannot create sub class, maybe there is no default constructor
 	      		}
 			}
 	    	else
 			{
 		    	// Default path: the protected constructor is reachable from inside the class.
 		    	aomObject = new Configuration();
 			}

 	    	// Only the subclass path can reach this point with null, because its method returned
 	    	// null or returned an object of another type.
 	    	if (aomObject == null)
 	    	{
 	      		// Creation failure is reported as AomApplicationException, so callers see one
 	      		// exception type whenever the subclass path yields no usable instance.
 	      		throw new AomApplicationException("ERROR: Failed to create an instance of class Configuration");
 	    	}
			
			// Reset runs on whichever instance was produced, including one returned by a subclass
			// factory. Every configuration handed out has therefore passed through Reset.
			aomObject.Reset();
 
 	    	return aomObject;
		}

 		#endregion
 
		#region Class Meta Information

		/// <summary>
		/// Category only groups the property in designers such as a property grid; it has no effect
		/// at run time.
		/// </summary>
		[Category("Aom Schema Definition")]
 	  	public override string AomSchemaClassName
 	  	{
 	    	get
 	    	{
 	      		// Same string as the FullyQualifiedName in the class attribute and as
 	      		// AomStaticSchemaClassName; keep all three in step when one changes.
 	      		return "AM.Configuration";
 	    	}
 	  	}

		/// <summary>
		/// Static copy of the schema class name, readable without an instance. The new modifier
		/// hides the base member of the same name, so the value seen depends on the static type
		/// used to reach it.
		/// </summary>
		public static new string AomStaticSchemaClassName = 
		"AM.Configuration";

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
 	    	// Returns the shared AMSchema.Definition, so every Configuration reports the same
 	    	// schema object regardless of instance.
 	    	get { return AMSchema.Definition; }
		}

 		#endregion
 
		#region Children

    	#region URMPolicies

    	/// <summary>
    	/// Serves both as the key of this child in m_objects and as the property name carried in
    	/// PropertyArgs and OnPropertyChanged. Renaming it changes what listeners see as well as
    	/// where the child is stored.
    	/// </summary>
    	public const string URMPoliciesSchemaName = "URMPolicies";

    	/// <summary>
    	/// Browsable(false) hides the child from property grids. AomXmlObject comes from the
    	/// library's serialization attribute namespace and marks the property for that library's
    	/// XML handling.
    	/// </summary>
    	[AomXmlObject()]
    	[Browsable(false)]
		public URMPolicyDictionary URMPolicies
		{
	    	// Lazy getter: the first read on a configuration with no URMPolicies entry creates
	    	// one, so callers need not set this child before using it, as long as the factory
	    	// returns an object.
	    	get 
	    	{
	      		Object value;
	      		// When the key is present, the stored object is returned as it is, so repeated
	      		// reads give the same instance and raise no events.
	      		if (m_objects.TryGetValue(URMPoliciesSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// On a miss, a default dictionary is manufactured. Unlike the setter, this
					// path raises no OnChanging or OnChanged and opens no transaction.
					URMPolicyDictionary aomObject = URMPolicyDictionary.ManufactureInstance();
					
					// Only a non-null result is stored and subscribed. A null result is returned
					// without being stored, so the next read tries the factory again.
					if (aomObject != null)
	      			{
						// Stored before subscribing, which matches the setter's order of writing
						// the entry and then calling SubscribeToChildObject.
						m_objects[URMPoliciesSchemaName] = aomObject;

                        SubscribeToChildObject(URMPoliciesSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		// m_objects holds Object values, so the cast restores the type. In this class,
	      		// only this property writes the key, and it always writes a URMPolicyDictionary.
	      		return (URMPolicyDictionary)value; 
	    	}
	    	// Setter order: ownership check, capture of the old state, OnChanging, swap of the
	    	// entry and its subscription, then OnChanged and OnPropertyChanged inside an optional
	    	// transaction.
	    	set 
	    	{
	      		// A value whose IsOwned is true is refused before any event or change. Null passes
	      		// the check and means remove this child.
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				// oldValue ends up null when the key is absent, so the return value of TryGetValue
				// is not needed. This read has to come before the write below to capture the
				// previous child.
				m_objects.TryGetValue(URMPoliciesSchemaName, out oldValue);			
				// Takes IsObjectNull's answer for the key as it stands before the swap, and hands
				// it to listeners through PropertyArgs.
				hasWasSetOccurred = IsObjectNull(URMPoliciesSchemaName);

                // Built once and passed to both OnChanging and OnChanged; between the two, this
                // code changes only its Type.
                PropertyArgs args = new PropertyArgs(this, URMPoliciesSchemaName, true, value, oldValue, hasWasSetOccurred);

                // Raised before anything is modified, so if a handler throws, the stored child,
                // its subscription and any transaction state stay as they were.
                OnChanging(this, args);

				// Unsubscribes only when a previous child exists; the old object is not otherwise
				// touched here.
				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(URMPoliciesSchemaName);
				}

	      		// Write, then conditional remove: a non-null value replaces the entry, while null
	      		// leaves the key absent. For example, after setting null, the next read of
	      		// URMPolicies finds no key and manufactures a fresh default instance.
	      		m_objects[URMPoliciesSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(URMPoliciesSchemaName);

                // The new child is subscribed under the same name that was just unsubscribed,
                // after its entry is in place.
                if (value != null)
					this.SubscribeToChildObject(URMPoliciesSchemaName, value);

				// The entry and subscriptions are already swapped at this point, outside the try,
				// so only the notifications run inside the transaction. With no manager, they run
				// without one.
				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    // Action.AddUpdate is reported even when value is null and the entry was
                    // removed.
                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    // OnPropertyChanged follows OnChanged, so property-name listeners run after
                    // change listeners.
                    OnPropertyChanged(URMPoliciesSchemaName);

                    // Commit is reached only if both notifications return without throwing.
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					// AomBusinessRuleViolationException leads to Undo; any other exception leads
					// to Rollback. For example, an InvalidOperationException thrown by an
					// OnChanged handler takes the Rollback branch.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    // The exception is rethrown after Undo or Rollback. With no manager, nothing
                    // in this setter restores the previous entry or subscription.
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region ApplicationGroups

    	/// <summary>
    	/// Key and event name for the ApplicationGroups child. It has to differ from every other
    	/// child constant, or two properties would share one m_objects entry and a getter's cast
    	/// would throw InvalidCastException.
    	/// </summary>
    	public const string ApplicationGroupsSchemaName = "ApplicationGroups";

    	[AomXmlObject()]
    	[Browsable(false)]
		public ApplicationGroupDictionary ApplicationGroups
		{
	    	// Same lazy pattern as URMPolicies: the first read creates an
	    	// ApplicationGroupDictionary and keeps it for later reads.
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(ApplicationGroupsSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					ApplicationGroupDictionary aomObject = ApplicationGroupDictionary.ManufactureInstance();
					
					// A null factory result leaves the key absent, and that is the only case in
					// which this getter returns null.
					if (aomObject != null)
	      			{
						m_objects[ApplicationGroupsSchemaName] = aomObject;

                        SubscribeToChildObject(ApplicationGroupsSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (ApplicationGroupDictionary)value; 
	    	}
	    	// Example: with dictionary A stored, assigning an unowned B captures A as oldValue,
	    	// raises OnChanging with old A and new B, unsubscribes A, stores and subscribes B,
	    	// then raises OnChanged and OnPropertyChanged.
	    	set 
	    	{
	      		// IsOwned is checked on the incoming value only; the currently stored child is not
	      		// inspected here.
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(ApplicationGroupsSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(ApplicationGroupsSchemaName);

                PropertyArgs args = new PropertyArgs(this, ApplicationGroupsSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(ApplicationGroupsSchemaName);
				}

	      		m_objects[ApplicationGroupsSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(ApplicationGroupsSchemaName);

                if (value != null)
					this.SubscribeToChildObject(ApplicationGroupsSchemaName, value);

				// The manager is read once per set, and the same reference is used for begin,
				// commit, undo and rollback.
				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(ApplicationGroupsSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region Info

    	/// <summary>
    	/// Events and the dictionary use the string Info, not the type name ConfigurationInfo.
    	/// </summary>
    	public const string InfoSchemaName = "Info";

    	[AomXmlObject()]
    	[Browsable(false)]
		public ConfigurationInfo Info
		{
	    	// Reading Info on a newly manufactured configuration builds a ConfigurationInfo
	    	// through that type's own factory and stores it.
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(InfoSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					ConfigurationInfo aomObject = ConfigurationInfo.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[InfoSchemaName] = aomObject;

                        SubscribeToChildObject(InfoSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (ConfigurationInfo)value; 
	    	}
	    	// No equality check short-circuits this setter. Assigning null twice in a row still
	    	// raises OnChanging, OnChanged and OnPropertyChanged each time.
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(InfoSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(InfoSchemaName);

                PropertyArgs args = new PropertyArgs(this, InfoSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				// With no stored Info, oldValue is null and no unsubscribe happens, so the first
				// assignment only subscribes.
				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(InfoSchemaName);
				}

	      		m_objects[InfoSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(InfoSchemaName);

                if (value != null)
					this.SubscribeToChildObject(InfoSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(InfoSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					// Both recovery paths run before the rethrow, so by the time the caller sees
					// the exception, the manager has already been told to undo or roll back.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region DefaultRules

    	/// <summary>
    	/// Key for the DefaultRules child. Here the property and its type share the name
    	/// DefaultRules.
    	/// </summary>
    	public const string DefaultRulesSchemaName = "DefaultRules";

    	[AomXmlObject()]
    	[Browsable(false)]
		public DefaultRules DefaultRules
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(DefaultRulesSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// Resolves to the static factory of the DefaultRules type, not to the
					// property: C# lets a member named like its type still reach the type's static
					// members.
					DefaultRules aomObject = DefaultRules.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[DefaultRulesSchemaName] = aomObject;

                        SubscribeToChildObject(DefaultRulesSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (DefaultRules)value; 
	    	}
	    	// Unlike the getter, which creates its child without events, this setter goes through
	    	// OnChanging. Listeners therefore see explicit replacement but not lazy creation.
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(DefaultRulesSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(DefaultRulesSchemaName);

                PropertyArgs args = new PropertyArgs(this, DefaultRulesSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(DefaultRulesSchemaName);
				}

	      		m_objects[DefaultRulesSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(DefaultRulesSchemaName);

                if (value != null)
					this.SubscribeToChildObject(DefaultRulesSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    // BeginTransaction is called only after OnChanging has run, so OnChanging
                    // handlers execute outside any transaction this setter opens.
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(DefaultRulesSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region MessageSettings

    	/// <summary>
    	/// Key for the MessageSettings child; as with DefaultRules, the property and its type share
    	/// a name.
    	/// </summary>
    	public const string MessageSettingsSchemaName = "MessageSettings";

    	[AomXmlObject()]
    	[Browsable(false)]
		public MessageSettings MessageSettings
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(MessageSettingsSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// Factory call on the MessageSettings type, resolved the same way as in the
					// DefaultRules getter.
					MessageSettings aomObject = MessageSettings.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[MessageSettingsSchemaName] = aomObject;

                        SubscribeToChildObject(MessageSettingsSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (MessageSettings)value; 
	    	}
	    	// Throws AomObjectAlreadyOwnedException before OnChanging when an owned object is
	    	// assigned, so a listener never hears about a refused set.
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(MessageSettingsSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(MessageSettingsSchemaName);

                PropertyArgs args = new PropertyArgs(this, MessageSettingsSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(MessageSettingsSchemaName);
				}

	      		m_objects[MessageSettingsSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(MessageSettingsSchemaName);

                if (value != null)
					this.SubscribeToChildObject(MessageSettingsSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(MessageSettingsSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					// The catch handles exceptions from BeginTransaction, OnChanged,
					// OnPropertyChanged and Commit alike. An exception from Commit therefore also
					// leads to Rollback, unless it is a business-rule violation.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region ArchivingSettings

    	/// <summary>
    	/// Key for the ArchivingSettings child.
    	/// </summary>
    	public const string ArchivingSettingsSchemaName = "ArchivingSettings";

    	[AomXmlObject()]
    	[Browsable(false)]
		public ArchivingSettings ArchivingSettings
		{
	    	// Two successive reads on a configuration without this entry create only one
	    	// ArchivingSettings: the first read stores it and the second finds the key.
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(ArchivingSettingsSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					ArchivingSettings aomObject = ArchivingSettings.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[ArchivingSettingsSchemaName] = aomObject;

                        SubscribeToChildObject(ArchivingSettingsSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (ArchivingSettings)value; 
	    	}
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(ArchivingSettingsSchemaName, out oldValue);			
				// Evaluated before the write below; moving it after the write would report the new
				// state instead of the previous one.
				hasWasSetOccurred = IsObjectNull(ArchivingSettingsSchemaName);

                PropertyArgs args = new PropertyArgs(this, ArchivingSettingsSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(ArchivingSettingsSchemaName);
				}

	      		m_objects[ArchivingSettingsSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(ArchivingSettingsSchemaName);

                if (value != null)
					this.SubscribeToChildObject(ArchivingSettingsSchemaName, value);

				// If BeginTransaction itself throws, the catch still runs and calls Undo or
				// Rollback on this same manager.
				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(ArchivingSettingsSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region UserRules

    	/// <summary>
    	/// Key for the UserRules child, held as a UserRuleDictionary.
    	/// </summary>
    	public const string UserRulesSchemaName = "UserRules";

    	[AomXmlObject()]
    	[Browsable(false)]
		public UserRuleDictionary UserRules
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(UserRulesSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					UserRuleDictionary aomObject = UserRuleDictionary.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[UserRulesSchemaName] = aomObject;

                        SubscribeToChildObject(UserRulesSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (UserRuleDictionary)value; 
	    	}
	    	// Setting UserRules to null removes the entry and unsubscribes the old dictionary. A
	    	// later read then builds a new default one, so null acts as a reset to default rather
	    	// than a lasting null.
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(UserRulesSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(UserRulesSchemaName);

                PropertyArgs args = new PropertyArgs(this, UserRulesSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(UserRulesSchemaName);
				}

	      		m_objects[UserRulesSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(UserRulesSchemaName);

                if (value != null)
					this.SubscribeToChildObject(UserRulesSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(UserRulesSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					// The type test uses is, so subclasses of AomBusinessRuleViolationException
					// also take the Undo branch.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region GroupRules

    	/// <summary>
    	/// Key for the GroupRules child.
    	/// </summary>
    	public const string GroupRulesSchemaName = "GroupRules";

    	[AomXmlObject()]
    	[Browsable(false)]
		public GroupRuleDictionary GroupRules
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(GroupRulesSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// Created only when the key is missing, so a GroupRuleDictionary assigned
					// through the setter is never replaced by a default one on read.
					GroupRuleDictionary aomObject = GroupRuleDictionary.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[GroupRulesSchemaName] = aomObject;

                        SubscribeToChildObject(GroupRulesSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (GroupRuleDictionary)value; 
	    	}
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(GroupRulesSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(GroupRulesSchemaName);

                PropertyArgs args = new PropertyArgs(this, GroupRulesSchemaName, true, value, oldValue, hasWasSetOccurred);

                // OnChanging sees the state before the swap: while it runs, m_objects still maps
                // GroupRules to oldValue.
                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(GroupRulesSchemaName);
				}

	      		m_objects[GroupRulesSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(GroupRulesSchemaName);

                if (value != null)
					this.SubscribeToChildObject(GroupRulesSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(GroupRulesSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					// Undo and Rollback are both called on the same manager. Which one runs
					// depends only on the exception type, not on how far the try block got.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region DeviceRules

    	/// <summary>
    	/// Key for the DeviceRules child.
    	/// </summary>
    	public const string DeviceRulesSchemaName = "DeviceRules";

    	[AomXmlObject()]
    	[Browsable(false)]
		public DeviceRuleDictionary DeviceRules
		{
	    	get 
	    	{
	      		Object value;
	      		// A hit returns the stored DeviceRuleDictionary without checking ownership or
	      		// subscribing again; subscription happens only when the object is first stored.
	      		if (m_objects.TryGetValue(DeviceRulesSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					DeviceRuleDictionary aomObject = DeviceRuleDictionary.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[DeviceRulesSchemaName] = aomObject;

                        SubscribeToChildObject(DeviceRulesSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (DeviceRuleDictionary)value; 
	    	}
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(DeviceRulesSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(DeviceRulesSchemaName);

                PropertyArgs args = new PropertyArgs(this, DeviceRulesSchemaName, true, value, oldValue, hasWasSetOccurred);

                // This code assigns Type only later, just before OnChanged, so OnChanging handlers
                // receive the args before that assignment.
                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(DeviceRulesSchemaName);
				}

	      		m_objects[DeviceRulesSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(DeviceRulesSchemaName);

                if (value != null)
					this.SubscribeToChildObject(DeviceRulesSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    // AddUpdate is the only action this setter reports, whether the child was
                    // added, replaced or cleared.
                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(DeviceRulesSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region CustomRules

    	/// <summary>
    	/// Key for the CustomRules child.
    	/// </summary>
    	public const string CustomRulesSchemaName = "CustomRules";

    	[AomXmlObject()]
    	[Browsable(false)]
		public CustomRuleDictionary CustomRules
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(CustomRulesSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// Built through CustomRuleDictionary's own factory and stored only if
					// non-null.
					CustomRuleDictionary aomObject = CustomRuleDictionary.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[CustomRulesSchemaName] = aomObject;

                        SubscribeToChildObject(CustomRulesSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (CustomRuleDictionary)value; 
	    	}
	    	// A value that fails the ownership check causes no unsubscribe, write or event, so the
	    	// currently stored CustomRules stays in place.
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(CustomRulesSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(CustomRulesSchemaName);

                PropertyArgs args = new PropertyArgs(this, CustomRulesSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(CustomRulesSchemaName);
				}

	      		m_objects[CustomRulesSchemaName] = value;
                
				// Removing on null keeps m_objects free of null entries, so a hit in TryGetValue
				// in the getter always yields an object.
				if (value == null)
		  			m_objects.Remove(CustomRulesSchemaName);

                if (value != null)
					this.SubscribeToChildObject(CustomRulesSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(CustomRulesSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					// A rule violation from a listener takes the Undo branch and is then rethrown
					// to the caller of the setter.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region ScriptedRules

    	/// <summary>
    	/// Key for the ScriptedRules child.
    	/// </summary>
    	public const string ScriptedRulesSchemaName = "ScriptedRules";

    	[AomXmlObject()]
    	[Browsable(false)]
		public ScriptedRuleDictionary ScriptedRules
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(ScriptedRulesSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// Default ScriptedRuleDictionary, created on first read when nothing has been
					// assigned.
					ScriptedRuleDictionary aomObject = ScriptedRuleDictionary.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[ScriptedRulesSchemaName] = aomObject;

                        SubscribeToChildObject(ScriptedRulesSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (ScriptedRuleDictionary)value; 
	    	}
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(ScriptedRulesSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(ScriptedRulesSchemaName);

                PropertyArgs args = new PropertyArgs(this, ScriptedRulesSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(ScriptedRulesSchemaName);
				}

	      		// The entry changes before OnChanged runs, so OnChanged handlers that read
	      		// ScriptedRules get the new value, or a fresh default if the value was null.
	      		m_objects[ScriptedRulesSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(ScriptedRulesSchemaName);

                if (value != null)
					this.SubscribeToChildObject(ScriptedRulesSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(ScriptedRulesSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					// Either recovery runs only when a manager exists; with no manager, the catch
					// does nothing but rethrow.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region ProcessRules

    	/// <summary>
    	/// Key for the ProcessRules child.
    	/// </summary>
    	public const string ProcessRulesSchemaName = "ProcessRules";

    	[AomXmlObject()]
    	[Browsable(false)]
		public ProcessRuleDictionary ProcessRules
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(ProcessRulesSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// Lazy default for ProcessRules, created and subscribed the same way as the
					// other children.
					ProcessRuleDictionary aomObject = ProcessRuleDictionary.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[ProcessRulesSchemaName] = aomObject;

                        SubscribeToChildObject(ProcessRulesSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (ProcessRuleDictionary)value; 
	    	}
	    	// Example: assigning a ProcessRuleDictionary that IsOwned reports as owned throws at
	    	// once, with the previous dictionary and all subscriptions unchanged.
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(ProcessRulesSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(ProcessRulesSchemaName);

                PropertyArgs args = new PropertyArgs(this, ProcessRulesSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(ProcessRulesSchemaName);
				}

	      		m_objects[ProcessRulesSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(ProcessRulesSchemaName);

                if (value != null)
					this.SubscribeToChildObject(ProcessRulesSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(ProcessRulesSchemaName);

                    // A successful Commit ends the set; no further step follows, so the new child
                    // stays stored and subscribed.
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region EngineeringKeys

    	/// <summary>
    	/// Key for the EngineeringKeys child. Its type is a collection rather than a dictionary,
    	/// but it is stored and notified the same way as the others.
    	/// </summary>
    	public const string EngineeringKeysSchemaName = "EngineeringKeys";

    	[AomXmlObject()]
    	[Browsable(false)]
		public EngineeringKeyCollection EngineeringKeys
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(EngineeringKeysSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// EngineeringKeyCollection supplies its own default instance on first read.
					EngineeringKeyCollection aomObject = EngineeringKeyCollection.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[EngineeringKeysSchemaName] = aomObject;

                        SubscribeToChildObject(EngineeringKeysSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (EngineeringKeyCollection)value; 
	    	}
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(EngineeringKeysSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(EngineeringKeysSchemaName);

                PropertyArgs args = new PropertyArgs(this, EngineeringKeysSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(EngineeringKeysSchemaName);
				}

	      		// After this write, m_objects maps EngineeringKeys to the new collection until the
	      		// null check below removes the key for a null value.
	      		m_objects[EngineeringKeysSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(EngineeringKeysSchemaName);

                if (value != null)
					this.SubscribeToChildObject(EngineeringKeysSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(EngineeringKeysSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region AuditEventFilteringSettings

    	/// <summary>
    	/// The property name and key end in Settings, while the type is AuditEventFiltering; events
    	/// carry the key string.
    	/// </summary>
    	public const string AuditEventFilteringSettingsSchemaName = "AuditEventFilteringSettings";

    	[AomXmlObject()]
    	[Browsable(false)]
		public AuditEventFiltering AuditEventFilteringSettings
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(AuditEventFilteringSettingsSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// Default AuditEventFiltering, created the first time
					// AuditEventFilteringSettings is read.
					AuditEventFiltering aomObject = AuditEventFiltering.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[AuditEventFilteringSettingsSchemaName] = aomObject;

                        SubscribeToChildObject(AuditEventFilteringSettingsSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (AuditEventFiltering)value; 
	    	}
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(AuditEventFilteringSettingsSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(AuditEventFilteringSettingsSchemaName);

                PropertyArgs args = new PropertyArgs(this, AuditEventFilteringSettingsSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(AuditEventFilteringSettingsSchemaName);
				}

	      		m_objects[AuditEventFilteringSettingsSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(AuditEventFilteringSettingsSchemaName);

                if (value != null)
					this.SubscribeToChildObject(AuditEventFilteringSettingsSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    // Listeners of OnPropertyChanged receive AuditEventFilteringSettings, the key
                    // string, which here matches the property name.
                    OnPropertyChanged(AuditEventFilteringSettingsSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region ApplicationTerminationSettings

    	/// <summary>
    	/// Key for the ApplicationTerminationSettings child; the property and its type share this
    	/// name.
    	/// </summary>
    	public const string ApplicationTerminationSettingsSchemaName = "ApplicationTerminationSettings";

    	[AomXmlObject()]
    	[Browsable(false)]
		public ApplicationTerminationSettings ApplicationTerminationSettings
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(ApplicationTerminationSettingsSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// Calls the static factory of the ApplicationTerminationSettings type,
					// resolved as in the DefaultRules getter.
					ApplicationTerminationSettings aomObject = ApplicationTerminationSettings.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[ApplicationTerminationSettingsSchemaName] = aomObject;

                        SubscribeToChildObject(ApplicationTerminationSettingsSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (ApplicationTerminationSettings)value; 
	    	}
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(ApplicationTerminationSettingsSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(ApplicationTerminationSettingsSchemaName);

                PropertyArgs args = new PropertyArgs(this, ApplicationTerminationSettingsSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(ApplicationTerminationSettingsSchemaName);
				}

	      		m_objects[ApplicationTerminationSettingsSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(ApplicationTerminationSettingsSchemaName);

                if (value != null)
					this.SubscribeToChildObject(ApplicationTerminationSettingsSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    // Raised after OnChanged and still inside the transaction, so a failure here
                    // also leads to Undo or Rollback.
                    OnPropertyChanged(ApplicationTerminationSettingsSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region PDMConfiguration

    	/// <summary>
    	/// Stored and reported under PDMConfiguration, while the property's type is
    	/// PDMConfigurationInfo.
    	/// </summary>
    	public const string PDMConfigurationSchemaName = "PDMConfiguration";

    	[AomXmlObject()]
    	[Browsable(false)]
		public PDMConfigurationInfo PDMConfiguration
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(PDMConfigurationSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// Default PDMConfigurationInfo, built through that type's factory on first
					// read.
					PDMConfigurationInfo aomObject = PDMConfigurationInfo.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[PDMConfigurationSchemaName] = aomObject;

                        SubscribeToChildObject(PDMConfigurationSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (PDMConfigurationInfo)value; 
	    	}
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(PDMConfigurationSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(PDMConfigurationSchemaName);

                PropertyArgs args = new PropertyArgs(this, PDMConfigurationSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(PDMConfigurationSchemaName);
				}

	      		// For a non-null value, this write plus the subscribe below make the new object
	      		// the child; for null, the removal below undoes this write.
	      		m_objects[PDMConfigurationSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(PDMConfigurationSchemaName);

                if (value != null)
					this.SubscribeToChildObject(PDMConfigurationSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(PDMConfigurationSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    throw e;
                }
	    	}
		}

    	#endregion

    	#region UrlFilterSettings

    	/// <summary>
    	/// The key UrlFilterSettings differs from the type name UrlFilter; the string is what
    	/// appears in m_objects and in events.
    	/// </summary>
    	public const string UrlFilterSettingsSchemaName = "UrlFilterSettings";

    	[AomXmlObject()]
    	[Browsable(false)]
		public UrlFilter UrlFilterSettings
		{
	    	get 
	    	{
	      		Object value;
	      		if (m_objects.TryGetValue(UrlFilterSettingsSchemaName, out value) == true)
				{
		  			// Do nothing all worked well
	      		}
	      		else
				{
					// Default UrlFilter, created and subscribed the first time UrlFilterSettings
					// is read.
					UrlFilter aomObject = UrlFilter.ManufactureInstance();
					
					if (aomObject != null)
	      			{
						m_objects[UrlFilterSettingsSchemaName] = aomObject;

                        SubscribeToChildObject(UrlFilterSettingsSchemaName, aomObject);
	      			}

					value = aomObject;
	      		}

	      		return (UrlFilter)value; 
	    	}
	    	set 
	    	{
	      		if ((value != null) && (value.IsOwned == true))
	      		{
		  			throw new AomObjectAlreadyOwnedException();
	      		}

				Object oldValue;
				Boolean hasWasSetOccurred = false;
				
				m_objects.TryGetValue(UrlFilterSettingsSchemaName, out oldValue);			
				hasWasSetOccurred = IsObjectNull(UrlFilterSettingsSchemaName);

                PropertyArgs args = new PropertyArgs(this, UrlFilterSettingsSchemaName, true, value, oldValue, hasWasSetOccurred);

                OnChanging(this, args);

				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(UrlFilterSettingsSchemaName);
				}

	      		// Same swap as the other children: replace the entry, remove it for null, then
	      		// subscribe the new value.
	      		m_objects[UrlFilterSettingsSchemaName] = value;
                
				if (value == null)
		  			m_objects.Remove(UrlFilterSettingsSchemaName);

                if (value != null)
					this.SubscribeToChildObject(UrlFilterSettingsSchemaName, value);

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                        manager.BeginTransaction();

                    args.Type = Action.AddUpdate;
                    OnChanged(this, args);

                    OnPropertyChanged(UrlFilterSettingsSchemaName);

                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception e)
                {
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
                        	manager.Undo();
					}
					else
					{
	                    if (manager != null)
	                        manager.Rollback();
					}
                    // The rethrow after recovery completes this last child's setter; callers must
                    // be prepared for any exception a listener raises.
                    throw e;
                }
	    	}
		}

    	#endregion

 		#endregion // Children

        #region Overrides

		/// <summary>
		/// Returns the Xml property inherited from the base, so string formatting and debugger
		/// displays show that Xml text rather than the type name.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
		
        #endregion // Overrides
	}
}
