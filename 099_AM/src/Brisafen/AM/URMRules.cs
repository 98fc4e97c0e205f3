/*
 * URMRules is an AomObject that holds seven child dictionaries: four URMRuleItemPolicyDictionary
 * and three URMRuleItemDictionary, each kept in the inherited m_objects map under its schema-name
 * constant. Each getter creates an empty dictionary on first read, caches it and subscribes to it,
 * so callers normally never see a missing child. Each setter rejects an already-owned object,
 * raises OnChanging before touching the map, swaps the subscription from the old child to the new
 * one, and then raises OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager is present. New objects come from ManufactureInstance, which can hand
 * creation to a subclass named by the static fields and calls Reset before returning.
 */
namespace Brisafen.AM
{
    using System;
    using ValroTro.Aom;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Xml;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    using Action = ValroTro.Aom.Events.Action;


    /// <summary>
    /// The class declares no instance fields of its own; all child state lives in the base class's
    /// m_objects map, keyed by the schema-name constants below, which also double as the keys used
    /// for subscription and change events.
    /// </summary>
    [Serializable]
    [AomXmlClass( FullyQualifiedName = "AM.URMRules" )]
    public class URMRules : AomObject
    {
        /// <summary>
        /// Location of a user defined related class.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
		
        /// <summary>
        /// Full name of a user defined sub class.
        /// </summary>
        public static string SubClassName;

        /// <summary>
        /// Schema name for the Files array
        /// </summary>
        public const string URMFilesSchemaName = "URMFiles";

        /// <summary>
        /// Schema name for the Signatures array
        /// </summary>
        public const string URMSignaturesSchemaName = "URMSignatures";

        /// <summary>
        /// Schema name for the Folders array
        /// </summary>
        public const string URMFoldersSchemaName = "URMFolders";

        /// <summary>
        /// Schema name for the Application Groups array
        /// </summary>
        public const string URMApplicationGroupsSchemaName = "URMApplicationGroups";

        /// <summary>
        /// Schema name for the Well-Known Control Panel Applets array
        /// </summary>
        public const string URMWellKnownControlPanelAppletsSchemaName = "URMWellKnownControlPanelApplets";

        /// <summary>
        /// Schema name for the Web Installations array
        /// </summary>
        public const string URMWebInstallationsSchemaName = "URMWebInstallations";

        /// <summary>
        /// Schema name for the Elevated Host array
        /// </summary>
        public const string URMElevatedHostSchemaName = "URMElevatedHost";

			
        /// <summary>
        /// <para> Optional constructor </para>
        /// </summary>
        protected URMRules() {}


        /// <summary>
        /// <para> Creates a new instance of <see cref="URMRules"/> </para>
        /// </summary>
        /// <returns><see cref="URMRules"/> the new instance</returns>
        public static URMRules ManufactureInstance()
        {
            // Stays null only if the subclass path yields nothing usable, which the null check
            // further down turns into an exception.
            URMRules instance = null;

            // The subclass path is used only when both static fields are set and the name is
            // non-empty; for example, SubClassName = "" with an assembly set still falls through
            // to plain construction.
            if (   (SubClassAssembly != null)
                && (SubClassName     != null)
                && (SubClassName.Length > 0))
            {
                // The name must be the full type name as the assembly knows it, since GetType
                // looks it up inside SubClassAssembly only.
                System.Type lType = SubClassAssembly.GetType( SubClassName );
                // Invokes a parameterless member called ManufactureInstance with no target object,
                // so the subclass must expose it as a static factory; the "as" cast gives null
                // when the result is not a URMRules.
                instance = lType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as URMRules;
            }
            else
            {
                // The constructor is protected, so outside subclasses this factory is the only way
                // to get an instance.
                instance = new URMRules();
            }

            // Covers both a subclass factory that returned null and one that returned an object of
            // the wrong type.
            if (instance == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMRules");
            }

            // Reset runs after the null check and on both construction paths, so every instance
            // handed out has been through it once here.
            instance.Reset();

            return instance;
        }


	    /// <summary>
	    /// <para> Static string to reference the class.  </para>
        /// <para> This value is required by the generic AOM, it reduces reflection when the class name is required. </para>
	    /// </summary>
        public static string AomStaticSchemaClassName = "AM.URMRules";
        /// <summary>
        /// <para> Instance based string to reference the class.  </para>
        /// <para> This value is required by the generic AOM, it reduces reflection when the class name is required. </para>
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Returns the same literal as AomStaticSchemaClassName, so the instance and static
            // names agree without reflection.
            get
            {
                return "AM.URMRules";
            }
        }

        /// <summary>
        /// <para> Instance based string to reference the schema definition for the class.  </para>
        /// <para> This value is required by the generic AOM, it reduces reflection when the class definition is required. </para>
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {                
                // All classes in this namespace share one schema definition object from AMSchema
                // rather than holding their own.
                return Brisafen.AMSchema.Definition;
            }
        }   

    
        /// <summary>
        /// <para> URMFiles </para>
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public URMRuleItemPolicyDictionary URMFiles
        {
            // Reading never raises change events, so creating the default empty child is not
            // recorded as a modification.
            get
            {
                object obj;
                // An entry exists only after a previous read or a non-null assignment; assigning
                // null removes the key entirely.
                if (m_objects.TryGetValue(  URMFilesSchemaName, out obj ))
                {
                    // The cast assumes only a URMRuleItemPolicyDictionary is ever stored under
                    // this key, which the typed setter ensures.
                    return (URMRuleItemPolicyDictionary)obj;
                }
                else
                {
                    // Builds a fresh empty dictionary through its own factory, so any subclass
                    // registered for that dictionary type is honoured here too.
                    URMRuleItemPolicyDictionary tmp = URMRuleItemPolicyDictionary.ManufactureInstance();

                    // Only a non-null result is cached and subscribed; a null is passed back as
                    // is, and the next read tries the factory again.
                    if (tmp != null)
                    {
                        m_objects[URMFilesSchemaName] = tmp;
                        // Subscribing here is what lets this object see changes made inside the
                        // lazily created child.
                        SubscribeToChildObject(URMFilesSchemaName, tmp);
                    }

                    return tmp;

                }
            }
            set
            {
                // Null is allowed and means clearing the child; only a non-null value is checked
                // for ownership.
                if (value != null)
                {
                    // A child already attached to a parent cannot be shared, which includes
                    // reassigning the instance this property already holds; it must be detached
                    // first.
                    if (value.IsOwned) throw new AomObjectAlreadyOwnedException();
                }

                object oldObject;
                bool oldValueIsNull = false;

                // Captures the old child before anything changes so the event arguments can carry
                // both old and new values.
                m_objects.TryGetValue(    URMFilesSchemaName, out oldObject );
                // Asks the base class whether the slot counts as null, kept separately from
                // oldObject in the event arguments.
                oldValueIsNull = IsObjectNull( URMFilesSchemaName );

                PropertyArgs e = new PropertyArgs( this, URMFilesSchemaName, true, value, oldObject, oldValueIsNull );
                // OnChanging runs before any mutation, so if a handler throws, the map and the
                // subscriptions are left exactly as they were.
                OnChanging( this, e );

                if (oldObject != null)
                {
                    // The old child is unsubscribed before being overwritten, so it stops feeding
                    // events into this object.
                    UnsubscribeFromChildObject( URMFilesSchemaName );
                }

                // The key is written first and then removed when value is null, so after assigning
                // null the next read creates a new empty dictionary instead of returning null.
                m_objects[URMFilesSchemaName] = value;

                if (value == null) 
                {
                    m_objects.Remove(URMFilesSchemaName);                    
                }

                if (value != null)
                {
                    // The new child is subscribed only after it is in the map, matching the order
                    // the getter uses.
                    SubscribeToChildObject( URMFilesSchemaName, value );
                }

                // With no transaction manager the change still stands and the events still fire,
                // just without begin, commit or undo around them.
                Manager t = TransactionManager;

                try
                {
                    if (t != null)
                    {
                        // The transaction starts after the map has already been changed, so it
                        // wraps only the event notifications that follow.
                        t.BeginTransaction();
                    }

                    // The same PropertyArgs object sent to OnChanging is reused, now marked as a
                    // Modify action for OnChanged.
                    e.Type = Action.Modify;

                    OnChanged(this, e);

                    
                    // The notification name is the property name, which here equals the schema key
                    // string.
                    OnPropertyChanged(  "URMFiles" );


                    if (t != null)
                    {
                        // Commit is reached only if both OnChanged and OnPropertyChanged returned
                        // without throwing.
                        t.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // A business-rule violation leads to Undo, any other exception to Rollback; in
                    // both cases the exception is rethrown.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }
                    }

                    // Rethrows after the transaction has been ended, so callers still see the
                    // failure.
                    throw ex;
                }

            }
        }

        /// <summary>
        /// <para> URMSignatures </para>
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public URMRuleItemPolicyDictionary URMSignatures
        {
            // Same lazily created pattern as URMFiles, under the URMSignatures key and with its
            // own independent dictionary instance.
            get
            {
                object obj;
                if (m_objects.TryGetValue(  URMSignaturesSchemaName, out obj ))
                {
                    return (URMRuleItemPolicyDictionary)obj;
                }
                else
                {
                    // Each policy-dictionary property gets its own instance, so the four policy
                    // collections never share entries.
                    URMRuleItemPolicyDictionary tmp = URMRuleItemPolicyDictionary.ManufactureInstance();

                    if (tmp != null)
                    {
                        // Cached under URMSignaturesSchemaName; a mismatch between this key and
                        // the one the setter uses would make reads and writes see different
                        // children.
                        m_objects[URMSignaturesSchemaName] = tmp;
                        SubscribeToChildObject(URMSignaturesSchemaName, tmp);
                    }

                    return tmp;

                }
            }
            set
            {
                if (value != null)
                {
                    // Ownership is checked before OnChanging, so a rejected value raises no events
                    // at all.
                    if (value.IsOwned) throw new AomObjectAlreadyOwnedException();
                }

                object oldObject;
                bool oldValueIsNull = false;

                m_objects.TryGetValue(    URMSignaturesSchemaName, out oldObject );
                oldValueIsNull = IsObjectNull( URMSignaturesSchemaName );

                PropertyArgs e = new PropertyArgs( this, URMSignaturesSchemaName, true, value, oldObject, oldValueIsNull );
                // Handlers see the proposed value and the old one before anything is swapped.
                OnChanging( this, e );

                if (oldObject != null)
                {
                    UnsubscribeFromChildObject( URMSignaturesSchemaName );
                }

                // After this write and the null removal below, the key is present only when a real
                // dictionary is attached.
                m_objects[URMSignaturesSchemaName] = value;

                if (value == null) 
                {
                    m_objects.Remove(URMSignaturesSchemaName);                    
                }

                if (value != null)
                {
                    SubscribeToChildObject( URMSignaturesSchemaName, value );
                }

                // The transaction manager is read once, so the same manager begins, commits or
                // undoes the change.
                Manager t = TransactionManager;

                try
                {
                    if (t != null)
                    {
                        t.BeginTransaction();
                    }

                    // Marks the arguments as a modification before OnChanged; the action type is
                    // not set before OnChanging here.
                    e.Type = Action.Modify;

                    OnChanged(this, e);

                    
                    // Bindings listening for "URMSignatures" refresh here, after OnChanged has
                    // run.
                    OnPropertyChanged(  "URMSignatures" );


                    if (t != null)
                    {
                        t.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (t != null)
                        {
                            // Business-rule failures go to Undo rather than Rollback.
                            t.Undo();
                        }
                    }
                    else
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }
                    }

                    // The exception leaves the setter after the transaction has been ended.
                    throw ex;
                }

            }
        }

        /// <summary>
        /// <para> URMFolders </para>
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public URMRuleItemPolicyDictionary URMFolders
        {
            // Folder rules use the same lazy getter, keyed by URMFoldersSchemaName.
            get
            {
                object obj;
                if (m_objects.TryGetValue(  URMFoldersSchemaName, out obj ))
                {
                    return (URMRuleItemPolicyDictionary)obj;
                }
                else
                {
                    // A first read of URMFolders on a new instance creates and attaches an empty
                    // policy dictionary without raising any change event.
                    URMRuleItemPolicyDictionary tmp = URMRuleItemPolicyDictionary.ManufactureInstance();

                    if (tmp != null)
                    {
                        m_objects[URMFoldersSchemaName] = tmp;
                        SubscribeToChildObject(URMFoldersSchemaName, tmp);
                    }

                    return tmp;

                }
            }
            set
            {
                if (value != null)
                {
                    // Moving a folder dictionary from another URMRules requires clearing it there
                    // first, otherwise this throws.
                    if (value.IsOwned) throw new AomObjectAlreadyOwnedException();
                }

                object oldObject;
                bool oldValueIsNull = false;

                m_objects.TryGetValue(    URMFoldersSchemaName, out oldObject );
                // The null flag is taken before OnChanging so it describes the state before the
                // assignment.
                oldValueIsNull = IsObjectNull( URMFoldersSchemaName );

                PropertyArgs e = new PropertyArgs( this, URMFoldersSchemaName, true, value, oldObject, oldValueIsNull );
                OnChanging( this, e );

                if (oldObject != null)
                {
                    // Unsubscribing only when an old child existed avoids unsubscribing a key that
                    // was never subscribed.
                    UnsubscribeFromChildObject( URMFoldersSchemaName );
                }

                // The map holds the new value before the transaction starts.
                m_objects[URMFoldersSchemaName] = value;

                if (value == null) 
                {
                    m_objects.Remove(URMFoldersSchemaName);                    
                }

                if (value != null)
                {
                    SubscribeToChildObject( URMFoldersSchemaName, value );
                }

                // Without a TransactionManager there is nothing to undo when an event handler
                // throws, and the map keeps the new value.
                Manager t = TransactionManager;

                try
                {
                    if (t != null)
                    {
                        t.BeginTransaction();
                    }

                    e.Type = Action.Modify;

                    OnChanged(this, e);

                    
                    // The PropertyChanged name matches URMFolders, so binding clients need no
                    // extra mapping.
                    OnPropertyChanged(  "URMFolders" );


                    if (t != null)
                    {
                        t.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // The exception type alone decides between Undo and Rollback.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }
                    }

                    throw ex;
                }

            }
        }

        /// <summary>
        /// <para> URMApplicationGroups </para>
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public URMRuleItemPolicyDictionary URMApplicationGroups
        {
            // Application groups follow the same lazy creation and subscription pattern.
            get
            {
                object obj;
                if (m_objects.TryGetValue(  URMApplicationGroupsSchemaName, out obj ))
                {
                    return (URMRuleItemPolicyDictionary)obj;
                }
                else
                {
                    // Uses the policy-dictionary factory, like Files, Signatures and Folders.
                    URMRuleItemPolicyDictionary tmp = URMRuleItemPolicyDictionary.ManufactureInstance();

                    if (tmp != null)
                    {
                        m_objects[URMApplicationGroupsSchemaName] = tmp;
                        SubscribeToChildObject(URMApplicationGroupsSchemaName, tmp);
                    }

                    return tmp;

                }
            }
            set
            {
                if (value != null)
                {
                    // Rejects a value that another owner still holds.
                    if (value.IsOwned) throw new AomObjectAlreadyOwnedException();
                }

                object oldObject;
                bool oldValueIsNull = false;

                m_objects.TryGetValue(    URMApplicationGroupsSchemaName, out oldObject );
                oldValueIsNull = IsObjectNull( URMApplicationGroupsSchemaName );

                PropertyArgs e = new PropertyArgs( this, URMApplicationGroupsSchemaName, true, value, oldObject, oldValueIsNull );
                // This is the last point where a handler can refuse the change before the map is
                // touched.
                OnChanging( this, e );

                if (oldObject != null)
                {
                    UnsubscribeFromChildObject( URMApplicationGroupsSchemaName );
                }

                // Assigning null here ends with no key, so the next read builds a new empty
                // application-group dictionary.
                m_objects[URMApplicationGroupsSchemaName] = value;

                if (value == null) 
                {
                    m_objects.Remove(URMApplicationGroupsSchemaName);                    
                }

                if (value != null)
                {
                    SubscribeToChildObject( URMApplicationGroupsSchemaName, value );
                }

                // The transaction covers only the notifications below, not the map update above.
                Manager t = TransactionManager;

                try
                {
                    if (t != null)
                    {
                        t.BeginTransaction();
                    }

                    e.Type = Action.Modify;

                    OnChanged(this, e);

                    
                    // Raised after OnChanged, so listeners to PropertyChanged see the object after
                    // the change handlers have run.
                    OnPropertyChanged(  "URMApplicationGroups" );


                    if (t != null)
                    {
                        t.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Undo for business-rule violations, Rollback for everything else.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }
                    }

                    throw ex;
                }

            }
        }

        /// <summary>
        /// <para> URMWellKnownControlPanelApplets </para>
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public URMRuleItemDictionary URMWellKnownControlPanelApplets
        {
            // This and the next two properties use URMRuleItemDictionary instead of the policy
            // variant, but the get and set flow is the same.
            get
            {
                object obj;
                if (m_objects.TryGetValue(  URMWellKnownControlPanelAppletsSchemaName, out obj ))
                {
                    return (URMRuleItemDictionary)obj;
                }
                else
                {
                    // Built by URMRuleItemDictionary's own factory, so a subclass registered for
                    // that type is honoured.
                    URMRuleItemDictionary tmp = URMRuleItemDictionary.ManufactureInstance();

                    if (tmp != null)
                    {
                        // Cached before being returned, so two reads in a row give the same
                        // instance.
                        m_objects[URMWellKnownControlPanelAppletsSchemaName] = tmp;
                        SubscribeToChildObject(URMWellKnownControlPanelAppletsSchemaName, tmp);
                    }

                    return tmp;

                }
            }
            set
            {
                if (value != null)
                {
                    // The same ownership rule applies to the plain item dictionaries.
                    if (value.IsOwned) throw new AomObjectAlreadyOwnedException();
                }

                object oldObject;
                bool oldValueIsNull = false;

                m_objects.TryGetValue(    URMWellKnownControlPanelAppletsSchemaName, out oldObject );
                oldValueIsNull = IsObjectNull( URMWellKnownControlPanelAppletsSchemaName );

                PropertyArgs e = new PropertyArgs( this, URMWellKnownControlPanelAppletsSchemaName, true, value, oldObject, oldValueIsNull );
                // The arguments carry the old child, which may be null on a first assignment.
                OnChanging( this, e );

                if (oldObject != null)
                {
                    UnsubscribeFromChildObject( URMWellKnownControlPanelAppletsSchemaName );
                }

                m_objects[URMWellKnownControlPanelAppletsSchemaName] = value;

                if (value == null) 
                {
                    // Null assignment clears the key rather than storing a null entry.
                    m_objects.Remove(URMWellKnownControlPanelAppletsSchemaName);                    
                }

                if (value != null)
                {
                    SubscribeToChildObject( URMWellKnownControlPanelAppletsSchemaName, value );
                }

                // If TransactionManager is null, the change is applied and announced but not
                // wrapped.
                Manager t = TransactionManager;

                try
                {
                    if (t != null)
                    {
                        t.BeginTransaction();
                    }

                    e.Type = Action.Modify;

                    OnChanged(this, e);

                    
                    // The notification uses the full property name
                    // URMWellKnownControlPanelApplets.
                    OnPropertyChanged(  "URMWellKnownControlPanelApplets" );


                    if (t != null)
                    {
                        t.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (t != null)
                        {
                            // Undo is reached only when a handler threw
                            // AomBusinessRuleViolationException.
                            t.Undo();
                        }
                    }
                    else
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }
                    }

                    throw ex;
                }

            }
        }

        /// <summary>
        /// <para> URMWebInstallations </para>
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public URMRuleItemDictionary URMWebInstallations
        {
            // Web installation rules: lazy creation under URMWebInstallationsSchemaName.
            get
            {
                object obj;
                if (m_objects.TryGetValue(  URMWebInstallationsSchemaName, out obj ))
                {
                    return (URMRuleItemDictionary)obj;
                }
                else
                {
                    // Any exception from the factory propagates straight out of the getter, and
                    // nothing is cached.
                    URMRuleItemDictionary tmp = URMRuleItemDictionary.ManufactureInstance();

                    if (tmp != null)
                    {
                        m_objects[URMWebInstallationsSchemaName] = tmp;
                        SubscribeToChildObject(URMWebInstallationsSchemaName, tmp);
                    }

                    return tmp;

                }
            }
            set
            {
                if (value != null)
                {
                    // Rejected before any event or map change.
                    if (value.IsOwned) throw new AomObjectAlreadyOwnedException();
                }

                object oldObject;
                bool oldValueIsNull = false;

                m_objects.TryGetValue(    URMWebInstallationsSchemaName, out oldObject );
                oldValueIsNull = IsObjectNull( URMWebInstallationsSchemaName );

                PropertyArgs e = new PropertyArgs( this, URMWebInstallationsSchemaName, true, value, oldObject, oldValueIsNull );
                // OnChanging sees the previous web installation dictionary, if any.
                OnChanging( this, e );

                if (oldObject != null)
                {
                    UnsubscribeFromChildObject( URMWebInstallationsSchemaName );
                }

                // The old child has already been unsubscribed at this point, so the overwrite
                // cannot leave a stale subscription.
                m_objects[URMWebInstallationsSchemaName] = value;

                if (value == null) 
                {
                    m_objects.Remove(URMWebInstallationsSchemaName);                    
                }

                if (value != null)
                {
                    SubscribeToChildObject( URMWebInstallationsSchemaName, value );
                }

                // Read once and used for begin, commit, undo and rollback alike.
                Manager t = TransactionManager;

                try
                {
                    if (t != null)
                    {
                        t.BeginTransaction();
                    }

                    e.Type = Action.Modify;

                    OnChanged(this, e);

                    
                    // Raised only after OnChanged succeeds.
                    OnPropertyChanged(  "URMWebInstallations" );


                    if (t != null)
                    {
                        t.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if (t != null)
                        {
                            // Any exception other than a business-rule violation rolls the
                            // transaction back before being rethrown.
                            t.Rollback();
                        }
                    }

                    throw ex;
                }

            }
        }

        /// <summary>
        /// <para> URMElevatedHost </para>
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public URMRuleItemDictionary URMElevatedHost
        {
            // The last child property, URMElevatedHost, uses the plain item dictionary and the
            // same lazy pattern.
            get
            {
                object obj;
                if (m_objects.TryGetValue(  URMElevatedHostSchemaName, out obj ))
                {
                    return (URMRuleItemDictionary)obj;
                }
                else
                {
                    // Creates the default dictionary only on the first read.
                    URMRuleItemDictionary tmp = URMRuleItemDictionary.ManufactureInstance();

                    if (tmp != null)
                    {
                        m_objects[URMElevatedHostSchemaName] = tmp;
                        SubscribeToChildObject(URMElevatedHostSchemaName, tmp);
                    }

                    return tmp;

                }
            }
            set
            {
                if (value != null)
                {
                    // The ownership check again keeps one child attached to only one parent.
                    if (value.IsOwned) throw new AomObjectAlreadyOwnedException();
                }

                object oldObject;
                bool oldValueIsNull = false;

                m_objects.TryGetValue(    URMElevatedHostSchemaName, out oldObject );
                oldValueIsNull = IsObjectNull( URMElevatedHostSchemaName );

                PropertyArgs e = new PropertyArgs( this, URMElevatedHostSchemaName, true, value, oldObject, oldValueIsNull );
                // Nothing has changed yet when handlers run here.
                OnChanging( this, e );

                if (oldObject != null)
                {
                    UnsubscribeFromChildObject( URMElevatedHostSchemaName );
                }

                // The new child is now stored; subscription follows just below.
                m_objects[URMElevatedHostSchemaName] = value;

                if (value == null) 
                {
                    m_objects.Remove(URMElevatedHostSchemaName);                    
                }

                if (value != null)
                {
                    SubscribeToChildObject( URMElevatedHostSchemaName, value );
                }

                // Reading TransactionManager after the map update means the update happens whether
                // or not a manager exists.
                Manager t = TransactionManager;

                try
                {
                    if (t != null)
                    {
                        t.BeginTransaction();
                    }

                    e.Type = Action.Modify;

                    OnChanged(this, e);

                    
                    // The property-changed notice for URMElevatedHost comes last before the
                    // commit.
                    OnPropertyChanged(  "URMElevatedHost" );


                    if (t != null)
                    {
                        t.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if (t != null)
                        {
                            // The caller gets the original exception after Rollback has run.
                            t.Rollback();
                        }
                    }

                    throw ex;
                }

            }
        }


        /// <summary>
        /// <para> Returns the Aom Xml </para>
        /// </summary>
        public override string ToString()
	    {
		    // Returns the inherited Xml property, so string conversion of this object yields its
		    // AOM XML form.
		    return Xml;
	    }

    }
}
