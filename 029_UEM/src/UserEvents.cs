using System.ComponentModel;
using System.Reflection;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace UEM
{
    /// <summary>
    /// Holds one child per user session trigger. Each child is created lazily by its getter, and
    /// every setter wraps its Changed notice in a transaction.
    /// </summary>
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.UserEvents")]
    public class UserEvents : AomObject
    {
      	#region Static Manufacture
        
        // The assembly and class name of a customized subclass - default is null for the internal class, otherwise should be set
        // for the customer subclass when the code is generated.
        public static System.Reflection.Assembly SubClassAssembly = null;
        /// <summary>
        /// This is set together with SubClassAssembly. It must be the full type name that
        /// Assembly.GetType can resolve.
        /// </summary>
        public static string SubClassName = null;
        
		/// <summary>
		/// These names are the dictionary keys for the children and the property names passed in
		/// change events. Renaming one changes both the lookup key and what listeners receive.
		/// </summary>
		public const string UserLogonRootSchemaName = "UserLogonRoot";
		public const string UserPreLogonSchemaName = "UserPreLogon";
		public const string LogonSchemaName = "Logon";
		public const string PostLogonSchemaName = "PostLogon";
		public const string PreLogoffSchemaName = "PreLogoff";
		public const string LogoffSchemaName = "Logoff";
		public const string ProcessStartedSchemaName = "ProcessStarted";
		public const string ProcessStoppedSchemaName = "ProcessStopped";
		public const string NetworkDisconnectedSchemaName = "NetworkDisconnected";
		public const string NetworkReconnectedSchemaName = "NetworkReconnected";
		public const string SessionDisconnectedSchemaName = "SessionDisconnected";
		public const string SessionReconnectedSchemaName = "SessionReconnected";
		public const string SessionLockedSchemaName = "SessionLocked";
		public const string SessionUnlockedSchemaName = "SessionUnlocked";
    
        /// <summary>
        /// Creates an instance of the customized subclass if one is set,
        /// otherwise an instance of this class.
        /// </summary>
        public static UserEvents ManufactureInstance()
        {
            // Create a new instance of the subclass (defaulted to the internal class).
            UserEvents instance = null;
            // All three conditions must hold to use the subclass. A null assembly, a null name or
            // an empty name falls back to the base class.
            if ((SubClassAssembly != null) &&
                (SubClassName != null) &&
                (SubClassName.Length > 0))
            {
                System.Type objType = SubClassAssembly.GetType(SubClassName);
                // This invokes a static, parameterless ManufactureInstance on the named subclass
                // type. SubClassName must resolve to a type inside SubClassAssembly, because
                // GetType returns null for a name it cannot find.
                instance = objType.InvokeMember("ManufactureInstance",
                                                BindingFlags.InvokeMethod,
                                                null,
                                                null,
                                                null) as UserEvents;
            }
            else
            {
                instance = new UserEvents();
            }

            // The "as" cast yields null when the subclass factory returns something that is not a
            // UserEvents. That case and a null return both end here.
            if (instance == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class UserEvents");

            // Now reset the instance...
            instance.Reset();
            return instance;
        }

        /// <summary>
        /// Protected so that instances are created through ManufactureInstance.
        /// </summary>
        protected UserEvents()
        {
        }

        #endregion

        #region Reflected Properties

		/// <summary>
		/// Gets the schema class name.
		/// </summary>
		/// <value>The aom schema class name.</value>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // This string must stay equal to AomStaticSchemaClassName and to the AomXmlClass name
            // on the type.
            get
            {
                // It is not easy to strongly type this string as the namespace is temporary whereas the schema class name
                // does not change. A strong typing would change the schema class name and break backwards compatability.
                return @"UEM.UserEvents";
            }
		}

		/// <summary>
		/// Gets the schema definition.
		/// </summary>
		/// <value>The aom schema definition.</value>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			// Every instance shares the single schema definition exposed by UEMObjectsSchema.
			get
			{
				return UEMObjects.Schema.UEMObjectsSchema.Definition;
			}
		}

        #endregion

	#region Properties
		#region UserLogonRoot
        [Browsable(false), AomXmlObject]
        public UserLogonRoot UserLogonRoot 
        {
            get { 
        
                object retVal;
                // This get lazily creates, caches and subscribes the child on first access. Later
                // reads return the cached object without another factory call.
                if (m_objects.TryGetValue(UserEvents.UserLogonRootSchemaName, out retVal))
                {
                    return (UserLogonRoot)retVal;
                }

		        // If the factory returns null, nothing is cached or subscribed, so the next get
		        // calls the factory again.
		        UserLogonRoot instance = UserLogonRoot.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.UserLogonRootSchemaName] = instance;
                    // The parent subscribes so that events raised by the child are seen through
                    // this object.
                    SubscribeToChildObject(UserEvents.UserLogonRootSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				// An owned object belongs to another parent, so it is rejected before any event
				// fires or any state changes. A null value passes this check and clears the slot.
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				// The old value is captured before any change so that it can be reported in the
				// event and unsubscribed. It stays null when the slot has never been read or set.
				m_objects.TryGetValue (UserEvents.UserLogonRootSchemaName, out oldValue);
				// The null flag is read before the store changes, so it describes the slot as it
				// was before this set.
				isNull = IsObjectNull (UserEvents.UserLogonRootSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.UserLogonRootSchemaName, true, value, oldValue, isNull);
				// Changing fires before the dictionary is touched. A handler that throws here
				// aborts the set with the old child still stored and still subscribed, and no
				// transaction has been started.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.UserLogonRootSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.UserLogonRootSchemaName] = value;
                // Null removes the key instead of storing null. The next get then finds no entry
                // and manufactures a fresh default child, so reading after clearing never returns
                // null unless the factory does.
                if (value == null)
                    m_objects.Remove(UserEvents.UserLogonRootSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.UserLogonRootSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				// The new child is already stored and subscribed at this point. Only the Changed
				// notifications run inside the transaction, so a failure here reverts through the
				// transaction manager rather than by restoring m_objects locally.
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					// The same PropertyArgs that carried the Changing notice is reused, so Changed
					// handlers receive the same key, new value, old value and null flag.
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    // The property name raised here is the schema name constant, not a differently
                    // cased form.
                    OnPropertyChanged(UserEvents.UserLogonRootSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// A business rule violation is undone while any other failure is rolled back.
					// Either way the exception is rethrown, so callers always see the failure.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					// The rethrow ends the set after the transaction has been reverted. The new
					// value remains in m_objects, because the revert is left to the transaction
					// manager.
					throw ex;
				}
            }


        }
		#endregion

		#region UserPreLogon
        [Browsable(false), AomXmlObject]
        public UserPreLogon UserPreLogon 
        {
            get { 
        
                object retVal;
                // Same lazy create, cache and subscribe pattern as UserLogonRoot, keyed by
                // UserPreLogonSchemaName.
                if (m_objects.TryGetValue(UserEvents.UserPreLogonSchemaName, out retVal))
                {
                    return (UserPreLogon)retVal;
                }

		        UserPreLogon instance = UserPreLogon.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.UserPreLogonSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.UserPreLogonSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				// Same owned check as the other setters: it runs before any event and lets null
				// through to clear the slot.
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.UserPreLogonSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.UserPreLogonSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.UserPreLogonSchemaName, true, value, oldValue, isNull);
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.UserPreLogonSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.UserPreLogonSchemaName] = value;
                // Clearing removes the key, so the next get builds a new default UserPreLogon.
                if (value == null)
                    m_objects.Remove(UserEvents.UserPreLogonSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.UserPreLogonSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.UserPreLogonSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// A business rule failure is undone and any other failure is rolled back, then
					// the exception is rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region Logon
        [Browsable(false), AomXmlObject]
        public Logon Logon 
        {
            get { 
        
                object retVal;
                // Same lazy pattern, keyed by LogonSchemaName. The first read creates and
                // subscribes a default Logon.
                if (m_objects.TryGetValue(UserEvents.LogonSchemaName, out retVal))
                {
                    return (Logon)retVal;
                }

		        Logon instance = Logon.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.LogonSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.LogonSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.LogonSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.LogonSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.LogonSchemaName, true, value, oldValue, isNull);
				// Changing runs before the old child is unsubscribed, so a handler that throws
				// leaves the current Logon in place.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.LogonSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.LogonSchemaName] = value;
                // Setting null removes the entry. The following get then manufactures a new Logon
                // instead of returning null.
                if (value == null)
                    m_objects.Remove(UserEvents.LogonSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.LogonSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.LogonSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo applies to rule violations and Rollback to everything else. Both paths
					// rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region PostLogon
        [Browsable(false), AomXmlObject]
        public PostLogon PostLogon 
        {
            get { 
        
                object retVal;
                // Same lazy pattern, keyed by PostLogonSchemaName.
                if (m_objects.TryGetValue(UserEvents.PostLogonSchemaName, out retVal))
                {
                    return (PostLogon)retVal;
                }

		        PostLogon instance = PostLogon.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.PostLogonSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.PostLogonSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.PostLogonSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.PostLogonSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.PostLogonSchemaName, true, value, oldValue, isNull);
				// A handler that throws here stops the set before any state changes.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.PostLogonSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.PostLogonSchemaName] = value;
                // Null clears the key so that a later get recreates a default PostLogon.
                if (value == null)
                    m_objects.Remove(UserEvents.PostLogonSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.PostLogonSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.PostLogonSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Business rule violations are undone and all other errors are rolled back
					// before the exception is rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region PreLogoff
        [Browsable(false), AomXmlObject]
        public PreLogoff PreLogoff 
        {
            get { 
        
                object retVal;
                // Same lazy pattern, keyed by PreLogoffSchemaName.
                if (m_objects.TryGetValue(UserEvents.PreLogoffSchemaName, out retVal))
                {
                    return (PreLogoff)retVal;
                }

		        PreLogoff instance = PreLogoff.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.PreLogoffSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.PreLogoffSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.PreLogoffSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.PreLogoffSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.PreLogoffSchemaName, true, value, oldValue, isNull);
				// Changing is raised while the previous PreLogoff is still stored.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.PreLogoffSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.PreLogoffSchemaName] = value;
                // Removing the key on null makes the getter manufacture a new PreLogoff on its
                // next call.
                if (value == null)
                    m_objects.Remove(UserEvents.PreLogoffSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.PreLogoffSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.PreLogoffSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo for rule violations, Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region Logoff
        [Browsable(false), AomXmlObject]
        public Logoff Logoff 
        {
            get { 
        
                object retVal;
                // Same lazy pattern, keyed by LogoffSchemaName.
                if (m_objects.TryGetValue(UserEvents.LogoffSchemaName, out retVal))
                {
                    return (Logoff)retVal;
                }

		        Logoff instance = Logoff.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.LogoffSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.LogoffSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.LogoffSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.LogoffSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.LogoffSchemaName, true, value, oldValue, isNull);
				// Changing is raised while the previous Logoff is still stored.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.LogoffSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.LogoffSchemaName] = value;
                // Null removes the entry, so the next read builds a default Logoff.
                if (value == null)
                    m_objects.Remove(UserEvents.LogoffSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.LogoffSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.LogoffSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo for rule violations, Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region ProcessStarted
        /// <summary>
        /// The property is named ProcessStarted but holds a UserProcessStarted. Its key is
        /// ProcessStartedSchemaName.
        /// </summary>
        [Browsable(false), AomXmlObject]
        public UserProcessStarted ProcessStarted 
        {
            get { 
        
                object retVal;
                if (m_objects.TryGetValue(UserEvents.ProcessStartedSchemaName, out retVal))
                {
                    return (UserProcessStarted)retVal;
                }

		        // Created through UserProcessStarted's own factory on first read and cached under
		        // the schema name.
		        UserProcessStarted instance = UserProcessStarted.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.ProcessStartedSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.ProcessStartedSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.ProcessStartedSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.ProcessStartedSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.ProcessStartedSchemaName, true, value, oldValue, isNull);
				// Changing is raised while the previous child is still stored.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.ProcessStartedSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.ProcessStartedSchemaName] = value;
                // Null removes the entry, so the next read builds a default UserProcessStarted.
                if (value == null)
                    m_objects.Remove(UserEvents.ProcessStartedSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.ProcessStartedSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.ProcessStartedSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo for rule violations, Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region ProcessStopped
        /// <summary>
        /// The property is named ProcessStopped but holds a UserProcessStopped. Its key is
        /// ProcessStoppedSchemaName.
        /// </summary>
        [Browsable(false), AomXmlObject]
        public UserProcessStopped ProcessStopped 
        {
            get { 
        
                object retVal;
                if (m_objects.TryGetValue(UserEvents.ProcessStoppedSchemaName, out retVal))
                {
                    return (UserProcessStopped)retVal;
                }

		        UserProcessStopped instance = UserProcessStopped.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.ProcessStoppedSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.ProcessStoppedSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.ProcessStoppedSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.ProcessStoppedSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.ProcessStoppedSchemaName, true, value, oldValue, isNull);
				// Changing is raised while the previous child is still stored.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.ProcessStoppedSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.ProcessStoppedSchemaName] = value;
                // Null removes the entry, so the next read builds a default UserProcessStopped.
                if (value == null)
                    m_objects.Remove(UserEvents.ProcessStoppedSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.ProcessStoppedSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.ProcessStoppedSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo for rule violations, Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region NetworkDisconnected
        /// <summary>
        /// The property is named NetworkDisconnected but holds a UserNetworkDisconnected. Its key
        /// is NetworkDisconnectedSchemaName.
        /// </summary>
        [Browsable(false), AomXmlObject]
        public UserNetworkDisconnected NetworkDisconnected 
        {
            get { 
        
                object retVal;
                if (m_objects.TryGetValue(UserEvents.NetworkDisconnectedSchemaName, out retVal))
                {
                    return (UserNetworkDisconnected)retVal;
                }

		        UserNetworkDisconnected instance = UserNetworkDisconnected.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.NetworkDisconnectedSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.NetworkDisconnectedSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.NetworkDisconnectedSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.NetworkDisconnectedSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.NetworkDisconnectedSchemaName, true, value, oldValue, isNull);
				// Changing is raised while the previous child is still stored.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.NetworkDisconnectedSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.NetworkDisconnectedSchemaName] = value;
                // Null removes the entry, so the next read builds a default
                // UserNetworkDisconnected.
                if (value == null)
                    m_objects.Remove(UserEvents.NetworkDisconnectedSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.NetworkDisconnectedSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.NetworkDisconnectedSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo for rule violations, Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region NetworkReconnected
        /// <summary>
        /// The property is named NetworkReconnected but holds a UserNetworkReconnected. Its key is
        /// NetworkReconnectedSchemaName.
        /// </summary>
        [Browsable(false), AomXmlObject]
        public UserNetworkReconnected NetworkReconnected 
        {
            get { 
        
                object retVal;
                if (m_objects.TryGetValue(UserEvents.NetworkReconnectedSchemaName, out retVal))
                {
                    return (UserNetworkReconnected)retVal;
                }

		        UserNetworkReconnected instance = UserNetworkReconnected.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.NetworkReconnectedSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.NetworkReconnectedSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.NetworkReconnectedSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.NetworkReconnectedSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.NetworkReconnectedSchemaName, true, value, oldValue, isNull);
				// Changing is raised while the previous child is still stored.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.NetworkReconnectedSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.NetworkReconnectedSchemaName] = value;
                // Null removes the entry, so the next read builds a default
                // UserNetworkReconnected.
                if (value == null)
                    m_objects.Remove(UserEvents.NetworkReconnectedSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.NetworkReconnectedSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.NetworkReconnectedSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo for rule violations, Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region SessionDisconnected
        [Browsable(false), AomXmlObject]
        public SessionDisconnected SessionDisconnected 
        {
            get { 
        
                object retVal;
                // Same lazy pattern, keyed by SessionDisconnectedSchemaName.
                if (m_objects.TryGetValue(UserEvents.SessionDisconnectedSchemaName, out retVal))
                {
                    return (SessionDisconnected)retVal;
                }

		        SessionDisconnected instance = SessionDisconnected.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.SessionDisconnectedSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.SessionDisconnectedSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.SessionDisconnectedSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.SessionDisconnectedSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.SessionDisconnectedSchemaName, true, value, oldValue, isNull);
				// Changing is raised while the previous child is still stored.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.SessionDisconnectedSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.SessionDisconnectedSchemaName] = value;
                // Null removes the entry, so the next read builds a default SessionDisconnected.
                if (value == null)
                    m_objects.Remove(UserEvents.SessionDisconnectedSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.SessionDisconnectedSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.SessionDisconnectedSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo for rule violations, Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region SessionReconnected
        [Browsable(false), AomXmlObject]
        public SessionReconnected SessionReconnected 
        {
            get { 
        
                object retVal;
                // Same lazy pattern, keyed by SessionReconnectedSchemaName.
                if (m_objects.TryGetValue(UserEvents.SessionReconnectedSchemaName, out retVal))
                {
                    return (SessionReconnected)retVal;
                }

		        SessionReconnected instance = SessionReconnected.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.SessionReconnectedSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.SessionReconnectedSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.SessionReconnectedSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.SessionReconnectedSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.SessionReconnectedSchemaName, true, value, oldValue, isNull);
				// Changing is raised while the previous child is still stored.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.SessionReconnectedSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.SessionReconnectedSchemaName] = value;
                // Null removes the entry, so the next read builds a default SessionReconnected.
                if (value == null)
                    m_objects.Remove(UserEvents.SessionReconnectedSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.SessionReconnectedSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.SessionReconnectedSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo for rule violations, Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region SessionLocked
        [Browsable(false), AomXmlObject]
        public SessionLocked SessionLocked 
        {
            get { 
        
                object retVal;
                // Same lazy pattern, keyed by SessionLockedSchemaName.
                if (m_objects.TryGetValue(UserEvents.SessionLockedSchemaName, out retVal))
                {
                    return (SessionLocked)retVal;
                }

		        SessionLocked instance = SessionLocked.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.SessionLockedSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.SessionLockedSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.SessionLockedSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.SessionLockedSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.SessionLockedSchemaName, true, value, oldValue, isNull);
				// Changing is raised while the previous child is still stored.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.SessionLockedSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.SessionLockedSchemaName] = value;
                // Null removes the entry, so the next read builds a default SessionLocked.
                if (value == null)
                    m_objects.Remove(UserEvents.SessionLockedSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.SessionLockedSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.SessionLockedSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo for rule violations, Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion

		#region SessionUnlocked
        [Browsable(false), AomXmlObject]
        public SessionUnlocked SessionUnlocked 
        {
            get { 
        
                object retVal;
                // Same lazy pattern, keyed by SessionUnlockedSchemaName.
                if (m_objects.TryGetValue(UserEvents.SessionUnlockedSchemaName, out retVal))
                {
                    return (SessionUnlocked)retVal;
                }

		        SessionUnlocked instance = SessionUnlocked.ManufactureInstance();
		        if (instance != null)
		        {
                    // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                    m_objects[UserEvents.SessionUnlockedSchemaName] = instance;
                    SubscribeToChildObject(UserEvents.SessionUnlockedSchemaName, instance);
		        }
		        return instance;
            }

            set
            {
				if ((value != null) && (value.IsOwned))
					throw new AomObjectAlreadyOwnedException();
					
				object oldValue;
				bool isNull = false;
				m_objects.TryGetValue (UserEvents.SessionUnlockedSchemaName, out oldValue);
				isNull = IsObjectNull (UserEvents.SessionUnlockedSchemaName);

				// No read-only attributes to check for...
				// No implicit attributes to check for...

				// Broadcast an event to declare we are changing a property value.
				PropertyArgs propertyMetadata = new PropertyArgs(this, UserEvents.SessionUnlockedSchemaName, true, value, oldValue, isNull);
				// Changing is raised while the previous child is still stored.
				OnChanging (this, propertyMetadata);


				// Unsubscribe to this object (as we maintain references to them).
                if (oldValue != null)
                    UnsubscribeFromChildObject(UserEvents.SessionUnlockedSchemaName);


				// Set the new value.
                // We use the Schema Name as the key as it is CaseInsensitive, whereas our xml format is CaseSensitive.
                m_objects[UserEvents.SessionUnlockedSchemaName] = value;
                // Null removes the entry, so the next read builds a default SessionUnlocked.
                if (value == null)
                    m_objects.Remove(UserEvents.SessionUnlockedSchemaName);

				// If we are setting it, then subscribe up to events from our new child.
                if (value != null)
                    SubscribeToChildObject(UserEvents.SessionUnlockedSchemaName, value);
    
					
				// Now call our "Changed" event.
				var transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
	
					propertyMetadata.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged (this, propertyMetadata);

                    OnPropertyChanged(UserEvents.SessionUnlockedSchemaName);

					if (transactionManager != null)
						transactionManager.Commit ();
				}
				catch (System.Exception ex)
				{
					// Undo for rule violations, Rollback otherwise, then rethrow.
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo ();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback ();
					}
	
					throw ex;
				}
            }


        }
		#endregion
#endregion
#region Methods

        /// <summary>
        /// The string form of this node is its XML serialization, not a short label.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
		}

#endregion

        /// <summary>
        /// Static copy of the schema class name, so it can be read without an instance. It must
        /// match AomSchemaClassName.
        /// </summary>
        public static string AomStaticSchemaClassName = "UEM.UserEvents";
    }
}
