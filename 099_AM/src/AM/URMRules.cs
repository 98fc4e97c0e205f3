/*
 * Holds a rule set as twelve child collections, each stored in the inherited m_objects map under
 * its own schema-name string. The collections are exposed as properties marked AomXmlObject.
 * Instances come from ManufactureInstance, which builds either this class or, when the static
 * SubClassAssembly and SubClassName are set, a type loaded from that assembly by reflection, and
 * then calls Reset. Each property getter creates its collection on first read. Each setter checks
 * ownership, raises OnChanging, swaps the child subscription, and then raises OnChanged and
 * OnPropertyChanged, inside a transaction when a transaction manager is present.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using Transactions = ValroTro.Aom.Transactions;

namespace AM
{
	/// <summary>
	/// Serializable and the AomXmlClass name tie this type to the literal "AM.URMRules".
	/// AomSchemaClassName returns the same literal and AomStaticSchemaClassName holds it too, so a
	/// rename has to touch all three.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.URMRules")]
	public class URMRules : AomObject
	{
		/// <summary>
		/// Process-wide hook read by ManufactureInstance. Together with SubClassName it redirects
		/// every later creation to a type in this assembly. Because it is static, a value set here
		/// affects all callers until it is set back to null.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// Full type name looked up in SubClassAssembly. A null or empty value makes
		/// ManufactureInstance build a plain URMRules even when an assembly is set. For example,
		/// SubClassAssembly set with SubClassName "" still gives the base type.
		/// </summary>
		public static string   SubClassName = null;

        #region Definitions
		/// <summary>
		/// Each schema-name constant is used three ways by its property: as the key into m_objects,
		/// as the property name in the PropertyArgs event data, and as the name passed to
		/// OnPropertyChanged. Changing a value therefore changes both where the child is stored and
		/// what listeners see.
		/// </summary>
		public const string URMFilesSchemaName = "URMFiles";

		public const string URMSignaturesSchemaName = "URMSignatures";

		public const string URMFoldersSchemaName = "URMFolders";

		public const string URMApplicationGroupsSchemaName = "URMApplicationGroups";

		public const string URMWellKnownControlPanelAppletsSchemaName = "URMWellKnownControlPanelApplets";

		public const string URMWebInstallationsSchemaName = "URMWebInstallations";

		public const string URMElevatedHostSchemaName = "URMElevatedHost";

		public const string URMUninstallControlsSchemaName = "URMUninstallControls";

		public const string URMEventlogControlsSchemaName = "URMEventlogControls";

		public const string URMServiceControlsSchemaName = "URMServiceControls";

		/// <summary>
		/// The two process-termination names, like the uninstall, event log and service names, back
		/// SystemControlDictionary properties rather than rule-item dictionaries.
		/// </summary>
		public const string URMProcessTerminationFilesSchemaName = "URMProcessTerminationFiles";

		public const string URMProcessTerminationFoldersSchemaName = "URMProcessTerminationFolders";


		/// <remarks>
		/// This override is not really required but is added to ensure no-one can call new URMRules()
        /// but instead uses the URMRules.ManufactureInstance() method to create instances.
		/// </remarks>
		protected URMRules() : base()
		{

		}

        /// <remarks>
        /// This function will be called by any object in the aom dll
        /// to create an instance of this object
        /// </remarks>
        public static URMRules ManufactureInstance()
        {
        	// Stays null if reflection yields something that is not a URMRules, and the null check
        	// below turns that into an exception.
        	URMRules newObject=null;

			if( URMRules.SubClassAssembly != null &&
					URMRules.SubClassName != null &&
						URMRules.SubClassName.Length>0)
			{
				// Looks the subclass up by name in the configured assembly. The lookup only
				// happens when all three conditions above hold.
				Type objType = URMRules.SubClassAssembly.GetType(URMRules.SubClassName);
				// Invokes the subclass's ManufactureInstance with a null target and no arguments,
				// so only a parameterless static method of that name can be called. The 'as' cast
				// gives null rather than throwing if it returns another type, and the check below
				// then raises AomApplicationException instead of InvalidCastException.
				newObject = objType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMRules; 
			}
			else
			{
				// Default path, taken when no subclass is configured. The protected constructor is
				// reachable here because this is a static member of URMRules itself.
				newObject = new URMRules();
			}

	        // On the default path the constructor cannot yield null, so this check only matters
	        // for the reflection path.
	        if( newObject == null )
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMRules");	
			}

            // Reset runs on whichever object came back, including one built by a subclass factory.
            // If that factory also calls Reset, it runs twice.
            newObject.Reset();

			return(newObject);
        }

        [Category("Aom Schema Definition")]        
		public override string AomSchemaClassName
		{
			get
			{
                // Fixed class name for the Aom schema. A subclass made through SubClassAssembly
                // reports this same name unless it overrides the property again.
                return("AM.URMRules");
			}
		}

        [Category("Aom Schema Definition")]        
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
                // Returns the shared AMSchema.Definition rather than building a definition per
                // instance.
                return AMSchema.Definition;
			}
		}

		#endregion

		#region Aom Properties
        /// <summary>
        /// Browsable(false) keeps this collection out of property grids.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public URMRuleItemPolicyDictionary URMFiles
		{
			// Lazy getter: on first read it manufactures an empty collection, stores it under
			// URMFilesSchemaName and subscribes to it, so reads return null only if the factory
			// does. A read therefore changes m_objects, and later reads return that same stored
			// instance.
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMFilesSchemaName, out obj) )
				{
                    // The cast assumes whatever is stored under this key is a
                    // URMRuleItemPolicyDictionary. Any other type under the key would make this
                    // throw InvalidCastException.
                    return((URMRuleItemPolicyDictionary)obj);
				}

                URMRuleItemPolicyDictionary newObject = URMRuleItemPolicyDictionary.ManufactureInstance();

                // If the factory returns null, nothing is stored: this read returns null and the
                // next read tries the factory again.
                if( newObject != null )
                {
                    m_objects[URMFilesSchemaName] = newObject;
					SubscribeToChildObject(URMFilesSchemaName, newObject);
				}
                return(newObject);
            }
			// Setter order matters: validation first, then OnChanging while the old child is still
			// in place, then the swap, then OnChanged inside a transaction. Passing null clears
			// the slot, and the next get creates a fresh empty collection.
			set
			{            
				// A collection that already reports IsOwned is rejected before any state or event
				// changes, so it cannot be attached here while owned elsewhere. A null value skips
				// this check.
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        // The previous child and its null status are captured before anything is
		        // overwritten, so PropertyArgs can carry both the new and the old value.
		        m_objects.TryGetValue(URMFilesSchemaName, out obj);
                wasNull = IsObjectNull(URMFilesSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMFilesSchemaName, true, value, obj, wasNull);

				// OnChanging fires before the store. If a handler throws here, m_objects and the
				// subscriptions are left exactly as they were.
				OnChanging(this, eventData);

                // Only an existing child is unsubscribed. A set with no stored entry, such as the
                // first set before any read, skips this step.
                if( obj != null )
                {
					UnsubscribeFromChildObject(URMFilesSchemaName);
				}
				
				// Assigning and then removing on null leaves no key at all rather than a null
				// entry. That lets the getter's TryGetValue miss and recreate the collection.
				m_objects[URMFilesSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMFilesSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMFilesSchemaName, value);
                }

				// TransactionManager may be null. In that case the change events still fire, but
				// nothing is begun, committed, undone or rolled back.
				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					// The PropertyArgs object given to OnChanging is reused and retagged as OnSet,
					// so handlers of both events see the same old and new values.
					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					// The notification uses the schema-name string, "URMFiles", which equals the
					// C# property name, so PropertyChanged listeners can match it to this
					// property.
					OnPropertyChanged(URMFilesSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business-rule violation is answered with Undo and every other exception
					// with Rollback. Either way the exception is rethrown to the caller.
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        /// <summary>
        /// Ordered list of file signatures
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public URMRuleItemPolicyDictionary URMSignatures
		{
			// Same lazy creation as URMFiles but under its own key, so the signature collection is
			// stored separately even though both are URMRuleItemPolicyDictionary instances.
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMSignaturesSchemaName, out obj) )
				{
                    return((URMRuleItemPolicyDictionary)obj);
				}

                URMRuleItemPolicyDictionary newObject = URMRuleItemPolicyDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMSignaturesSchemaName] = newObject;
					SubscribeToChildObject(URMSignaturesSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				// As in every setter here, the ownership check looks only at the incoming value;
				// the currently stored signatures collection is not inspected.
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMSignaturesSchemaName, out obj);
                wasNull = IsObjectNull(URMSignaturesSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMSignaturesSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                if( obj != null )
                {
					UnsubscribeFromChildObject(URMSignaturesSchemaName);
				}
				
				m_objects[URMSignaturesSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMSignaturesSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMSignaturesSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					OnPropertyChanged(URMSignaturesSchemaName);

					// Commit sits inside the try, so an exception from Commit itself is also
					// routed to Undo or Rollback.
					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					// Undo versus Rollback is chosen only by exception type. For example, a
					// handler that throws AomBusinessRuleViolationException while rejecting new
					// signatures leads to Undo, while a NullReferenceException from a handler
					// leads to Rollback.
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        /// <summary>
        /// Ordered list of folders
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public URMRuleItemPolicyDictionary URMFolders
		{
			// Uses a separate key from URMFiles and URMSignatures, so the three policy collections
			// are stored, subscribed and replaced independently.
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMFoldersSchemaName, out obj) )
				{
                    return((URMRuleItemPolicyDictionary)obj);
				}

                URMRuleItemPolicyDictionary newObject = URMRuleItemPolicyDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMFoldersSchemaName] = newObject;
					SubscribeToChildObject(URMFoldersSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMFoldersSchemaName, out obj);
                wasNull = IsObjectNull(URMFoldersSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMFoldersSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                // The old folders collection is unsubscribed before the new one is stored and
                // subscribed, so the swap never leaves both subscribed under this key.
                if( obj != null )
                {
					UnsubscribeFromChildObject(URMFoldersSchemaName);
				}
				
				m_objects[URMFoldersSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMFoldersSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMFoldersSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					OnPropertyChanged(URMFoldersSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        /// <summary>
        /// Ordered list of applications groups
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public URMRuleItemPolicyDictionary URMApplicationGroups
		{
			// Last of the four URMRuleItemPolicyDictionary properties. The remaining ones use
			// URMRuleItemDictionary or SystemControlDictionary, whose factories are called the
			// same way.
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMApplicationGroupsSchemaName, out obj) )
				{
                    return((URMRuleItemPolicyDictionary)obj);
				}

                URMRuleItemPolicyDictionary newObject = URMRuleItemPolicyDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMApplicationGroupsSchemaName] = newObject;
					SubscribeToChildObject(URMApplicationGroupsSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMApplicationGroupsSchemaName, out obj);
                wasNull = IsObjectNull(URMApplicationGroupsSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMApplicationGroupsSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                if( obj != null )
                {
					UnsubscribeFromChildObject(URMApplicationGroupsSchemaName);
				}
				
				// The indexer overwrites an existing entry in place, so m_objects holds at most
				// one entry for application groups.
				m_objects[URMApplicationGroupsSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMApplicationGroupsSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMApplicationGroupsSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					OnPropertyChanged(URMApplicationGroupsSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        /// <summary>
        /// List of applets to block
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public URMRuleItemDictionary URMWellKnownControlPanelApplets
		{
			// First property built on URMRuleItemDictionary instead of the policy dictionary. The
			// cast and factory call change with the type, but the create-on-read flow is
			// unchanged.
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMWellKnownControlPanelAppletsSchemaName, out obj) )
				{
                    return((URMRuleItemDictionary)obj);
				}

                URMRuleItemDictionary newObject = URMRuleItemDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMWellKnownControlPanelAppletsSchemaName] = newObject;
					SubscribeToChildObject(URMWellKnownControlPanelAppletsSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMWellKnownControlPanelAppletsSchemaName, out obj);
                wasNull = IsObjectNull(URMWellKnownControlPanelAppletsSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMWellKnownControlPanelAppletsSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                if( obj != null )
                {
					UnsubscribeFromChildObject(URMWellKnownControlPanelAppletsSchemaName);
				}
				
				m_objects[URMWellKnownControlPanelAppletsSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMWellKnownControlPanelAppletsSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMWellKnownControlPanelAppletsSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					OnPropertyChanged(URMWellKnownControlPanelAppletsSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        /// <summary>
        /// Backed by URMRuleItemDictionary under URMWebInstallationsSchemaName, with the same get
        /// and set sequence as the applets property.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public URMRuleItemDictionary URMWebInstallations
		{
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMWebInstallationsSchemaName, out obj) )
				{
                    return((URMRuleItemDictionary)obj);
				}

                URMRuleItemDictionary newObject = URMRuleItemDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMWebInstallationsSchemaName] = newObject;
					SubscribeToChildObject(URMWebInstallationsSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMWebInstallationsSchemaName, out obj);
                wasNull = IsObjectNull(URMWebInstallationsSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMWebInstallationsSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                if( obj != null )
                {
					UnsubscribeFromChildObject(URMWebInstallationsSchemaName);
				}
				
				m_objects[URMWebInstallationsSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMWebInstallationsSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMWebInstallationsSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					OnPropertyChanged(URMWebInstallationsSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        /// <summary>
        /// Hosts that are allowed to push into elevated mode
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public URMRuleItemDictionary URMElevatedHost
		{
			// Reading this property, even only to check whether any hosts are listed, creates and
			// stores an empty collection as a side effect.
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMElevatedHostSchemaName, out obj) )
				{
                    return((URMRuleItemDictionary)obj);
				}

                URMRuleItemDictionary newObject = URMRuleItemDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMElevatedHostSchemaName] = newObject;
					SubscribeToChildObject(URMElevatedHostSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMElevatedHostSchemaName, out obj);
                wasNull = IsObjectNull(URMElevatedHostSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMElevatedHostSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                if( obj != null )
                {
					UnsubscribeFromChildObject(URMElevatedHostSchemaName);
				}
				
				m_objects[URMElevatedHostSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMElevatedHostSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMElevatedHostSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					// OnChanged and OnPropertyChanged handlers run between BeginTransaction and
					// Commit, so an exception from any of them leads to Undo or Rollback.
					OnChanged(this, eventData);
					OnPropertyChanged(URMElevatedHostSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        /// <summary>
        /// First of five SystemControlDictionary properties (uninstall, event log, service,
        /// process-termination files and process-termination folders), each with its own key.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public SystemControlDictionary URMUninstallControls
		{
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMUninstallControlsSchemaName, out obj) )
				{
                    return((SystemControlDictionary)obj);
				}

                SystemControlDictionary newObject = SystemControlDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMUninstallControlsSchemaName] = newObject;
					SubscribeToChildObject(URMUninstallControlsSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMUninstallControlsSchemaName, out obj);
                wasNull = IsObjectNull(URMUninstallControlsSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMUninstallControlsSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                if( obj != null )
                {
					UnsubscribeFromChildObject(URMUninstallControlsSchemaName);
				}
				
				m_objects[URMUninstallControlsSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMUninstallControlsSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMUninstallControlsSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					OnPropertyChanged(URMUninstallControlsSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        /// <summary>
        /// Same pattern as URMUninstallControls. The two share a collection type but not a storage
        /// key or a subscription.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public SystemControlDictionary URMEventlogControls
		{
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMEventlogControlsSchemaName, out obj) )
				{
                    return((SystemControlDictionary)obj);
				}

                SystemControlDictionary newObject = SystemControlDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMEventlogControlsSchemaName] = newObject;
					SubscribeToChildObject(URMEventlogControlsSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMEventlogControlsSchemaName, out obj);
                // IsObjectNull is asked about the key before the store, so wasNull describes the
                // outgoing event-log collection, not the incoming one.
                wasNull = IsObjectNull(URMEventlogControlsSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMEventlogControlsSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                if( obj != null )
                {
					UnsubscribeFromChildObject(URMEventlogControlsSchemaName);
				}
				
				m_objects[URMEventlogControlsSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMEventlogControlsSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMEventlogControlsSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					OnPropertyChanged(URMEventlogControlsSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        /// <summary>
        /// A get followed by a set with a new collection unsubscribes the collection the getter
        /// created lazily, because that collection is a non-null stored entry.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public SystemControlDictionary URMServiceControls
		{
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMServiceControlsSchemaName, out obj) )
				{
                    return((SystemControlDictionary)obj);
				}

                SystemControlDictionary newObject = SystemControlDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMServiceControlsSchemaName] = newObject;
					SubscribeToChildObject(URMServiceControlsSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMServiceControlsSchemaName, out obj);
                wasNull = IsObjectNull(URMServiceControlsSchemaName);

                // PropertyArgs receives the new value first, the old obj second and wasNull last,
                // so handlers see the incoming service collection next to the one being replaced.
                PropertyArgs eventData = new PropertyArgs(this, URMServiceControlsSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                if( obj != null )
                {
					UnsubscribeFromChildObject(URMServiceControlsSchemaName);
				}
				
				m_objects[URMServiceControlsSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMServiceControlsSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMServiceControlsSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					OnPropertyChanged(URMServiceControlsSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        [AomXmlObject()]
        [Browsable(false)]
        public SystemControlDictionary URMProcessTerminationFiles
		{
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMProcessTerminationFilesSchemaName, out obj) )
				{
                    return((SystemControlDictionary)obj);
				}

                SystemControlDictionary newObject = SystemControlDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMProcessTerminationFilesSchemaName] = newObject;
					SubscribeToChildObject(URMProcessTerminationFilesSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMProcessTerminationFilesSchemaName, out obj);
                wasNull = IsObjectNull(URMProcessTerminationFilesSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMProcessTerminationFilesSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                // Unsubscribing is done by key rather than by the old object, so it depends on the
                // key still naming the child recorded by the earlier subscribe.
                if( obj != null )
                {
					UnsubscribeFromChildObject(URMProcessTerminationFilesSchemaName);
				}
				
				m_objects[URMProcessTerminationFilesSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMProcessTerminationFilesSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMProcessTerminationFilesSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					OnPropertyChanged(URMProcessTerminationFilesSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

        /// <summary>
        /// Last child collection. Adding a new child property needs its own schema-name constant
        /// plus a getter and setter that follow this same order.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public SystemControlDictionary URMProcessTerminationFolders
		{
			get
			{
        		object obj;
    			if( m_objects.TryGetValue(URMProcessTerminationFoldersSchemaName, out obj) )
				{
                    return((SystemControlDictionary)obj);
				}

                SystemControlDictionary newObject = SystemControlDictionary.ManufactureInstance();

                if( newObject != null )
                {
                    m_objects[URMProcessTerminationFoldersSchemaName] = newObject;
					SubscribeToChildObject(URMProcessTerminationFoldersSchemaName, newObject);
				}
                return(newObject);
            }
			set
			{            
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}

        		object obj;
                bool wasNull = false;
		        m_objects.TryGetValue(URMProcessTerminationFoldersSchemaName, out obj);
                wasNull = IsObjectNull(URMProcessTerminationFoldersSchemaName);

                PropertyArgs eventData = new PropertyArgs(this, URMProcessTerminationFoldersSchemaName, true, value, obj, wasNull);

				OnChanging(this, eventData);

                if( obj != null )
                {
					UnsubscribeFromChildObject(URMProcessTerminationFoldersSchemaName);
				}
				
				m_objects[URMProcessTerminationFoldersSchemaName] = value;

                if( value == null )
                {
                    m_objects.Remove(URMProcessTerminationFoldersSchemaName);
                }

                if( value != null )
                {
					SubscribeToChildObject(URMProcessTerminationFoldersSchemaName, value);
                }

				Transactions.Manager txManager = TransactionManager;

				try
				{
					if( txManager != null )
					{
						txManager.BeginTransaction();
					}

					eventData.Type = ValroTro.Aom.Events.Action.OnSet;					
					OnChanged(this, eventData);
					OnPropertyChanged(URMProcessTerminationFoldersSchemaName);

					if( txManager != null )
					{
						txManager.Commit();
					}
				}
				catch(Exception ex)
				{
					// After Undo or Rollback the original exception still reaches the caller. With
					// no transaction manager it is rethrown directly, so a failed set is never
					// silent.
					if(ex is AomBusinessRuleViolationException)
					{
						if( txManager != null )
						{
							txManager.Undo();
						}
					}
					else
					{
						if( txManager != null )
						{
							txManager.Rollback();
						}
					}

					throw ex;
				}
			}
        }

		#endregion

        #region Misc
		/// <summary>
		/// Static copy of the class name, readable without an instance. It holds the same literal
		/// that AomSchemaClassName returns.
		/// </summary>
		static public string AomStaticSchemaClassName = "AM.URMRules";

        public override string ToString()
        {
			// Returns the inherited Xml property rather than the type name, so string formatting
			// and debugger displays show that text.
			return(Xml);
        }
		#endregion
	}
}
