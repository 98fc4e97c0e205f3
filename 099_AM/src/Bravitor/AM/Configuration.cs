/*
 * Holds the configuration as eighteen child objects, each stored in the inherited m_objects
 * dictionary under a string key constant declared at the end of the class. Instances come from
 * ManufactureInstance, which can hand creation to a subclass found by reflection and calls Reset
 * on the result before returning it. Each child property getter manufactures and attaches a
 * default child on first read. Each setter checks ownership, raises a changing notification, moves
 * the subscription from the old child to the new one, then raises changed notifications inside a
 * transaction when a TransactionManager is present. ToString returns the object's Xml.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using Action = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
    #region Legacy.AM.Configuration

    /// <summary>
    /// The schema class name appears three times with the same text: in this XML class attribute,
    /// in AomSchemaClassName and in AomStaticSchemaClassName, so renaming the schema class means
    /// editing all three together.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName = "AM.Configuration")]
    public class Configuration : AomObject
    {
        #region Constructor/Destructor
        /// <summary>
        /// Protected, so outside code cannot use new; creation goes through ManufactureInstance or
        /// a subclass constructor, and a bare constructor call skips the Reset that the factory
        /// performs.
        /// </summary>
        protected Configuration()
        {
        }
        #endregion

        #region AOM ManufactureInstance
        /// <summary>
        /// Static, so it is shared by every caller in the AppDomain; once it and SubClassName are
        /// set, every later ManufactureInstance call builds the subclass instead of this class.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Name handed to Assembly.GetType, which expects a namespace-qualified type name; a null
        /// or empty value makes the factory build a plain Configuration.
        /// </summary>
        public static String SubClassName;

        /// <summary>
        /// Factory used instead of the protected constructor. With both statics set, the static
        /// ManufactureInstance of the named type is called by reflection and its result is cast
        /// with as, so a result that is not a Configuration becomes null and triggers the exception
        /// below. With either static unset, a base instance is built directly.
        /// </summary>
        public static Configuration ManufactureInstance()
        {
            Configuration temp = null;
            // All three conditions must hold for the reflection branch; a null assembly, a null
            // name or an empty name each fall back to the base class.
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                // Assembly.GetType without a throwOnError argument returns null for a name it
                // cannot find.
                Type type = SubClassAssembly.GetType(SubClassName);
                // A null target with InvokeMethod asks for a static ManufactureInstance taking no
                // arguments; an exception thrown inside that method reaches the caller wrapped in
                // a TargetInvocationException.
                temp = type.InvokeMember("ManufactureInstance",
                    BindingFlags.InvokeMethod, null, null, null) as Configuration;
            }
            else
                temp = new Configuration();

            // Only the reflection branch can arrive here with null, because new never returns
            // null.
            if (temp == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class Configuration");

            // Reset runs on every instance this method returns, including one produced by a
            // subclass factory, so callers always receive an object that has been through Reset.
            temp.Reset();
            return temp;
        }
        #endregion

        #region AOM Get Schema Class Name Property
        /// <summary>
        /// Marks the property for a designer's property grid under this category name; it has no
        /// effect on the returned value.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
               // Same text as the XML class attribute and AomStaticSchemaClassName.
               return "AM.Configuration";
            }
        }
        #endregion

        #region AOM Get Schema Definition Property
        /// <summary>
        /// Grouped with AomSchemaClassName under the same property-grid category.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                // Reads AMSchema.Definition on each access instead of caching it in the instance.
                return AMSchema.Definition;
            }
        }
        #endregion

        #region Child Object - URMPolicies
        /// <summary>
        /// Gets/Sets URMPolicies property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.URMPolicies = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public URMPolicyDictionary URMPolicies
        {
            // The getter is lazy. If an entry exists under URMPoliciesSchemaName it is returned as
            // is. Otherwise a default child is manufactured, stored and subscribed, so the first
            // read adds an entry to m_objects and later reads return that same instance.
            get 
            {
                object obj;

                // A successful lookup returns at once; the direct cast throws InvalidCastException
                // if anything other than a URMPolicyDictionary sits under this key.
                if(m_objects.TryGetValue(URMPoliciesSchemaName, out obj) == true)
                    return (URMPolicyDictionary)obj;

                URMPolicyDictionary child = URMPolicyDictionary.ManufactureInstance();
                // When the factory returns null nothing is stored, so this read returns null and
                // the next read tries to manufacture again.
                if(child != null)
                {
                    m_objects[URMPoliciesSchemaName] = child;
                    // Registers the child under the same key that the setter later passes to
                    // UnsubscribeFromChildObject, so the key has to stay identical in both places.
                    SubscribeToChildObject(URMPoliciesSchemaName, child);                    
                }
                return child;
            }
            // The setter runs in this order: ownership check, capture of the old value,
            // OnChanging, swap of the subscription and dictionary entry, then OnChanged and
            // OnPropertyChanged inside a transaction when TransactionManager is not null.
            set
            {
                // An object that reports IsOwned is rejected before anything changes, so the
                // current child stays attached; null passes this check and clears the slot.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                // The return value is ignored; when the key is absent, current stays null.
                m_objects.TryGetValue(URMPoliciesSchemaName, out current);
                // current and isCurrentNull are both taken before the dictionary changes, so the
                // event arguments describe the slot as it was before the assignment.
                isCurrentNull = IsObjectNull(URMPoliciesSchemaName);

                PropertyArgs e = new PropertyArgs(this, URMPoliciesSchemaName, true, value, current, isCurrentNull);
                // Raised before any mutation; an exception from a handler leaves m_objects and the
                // subscriptions untouched, and no transaction has been started yet.
                OnChanging(this, e);

                // Only an existing child is unsubscribed; on a first assignment there is nothing
                // to detach.
                if(current != null)
                {
                    UnsubscribeFromChildObject(URMPoliciesSchemaName);
                }
                // Writing and then removing on null leaves no key at all, so a later get
                // manufactures a fresh default child instead of returning null.
                m_objects[URMPoliciesSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(URMPoliciesSchemaName);
                }
                
                if (value != null)
                {
                    // The old child is detached before the new one is attached under the same key.
                    SubscribeToChildObject(URMPoliciesSchemaName, value);
                }
                
                // Read once into a local so that the same manager begins, commits, undoes or rolls
                // back; with no manager the notifications run outside any transaction and failures
                // simply propagate.
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    // The args object built for OnChanging is reused with Type switched to
                    // Changed, so both notifications carry the same old and new values.
                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(URMPoliciesSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    // A business rule violation leads to Undo, any other exception to Rollback,
                    // and the caught exception is rethrown either way. The dictionary and
                    // subscription changes made above sit outside the try, so the catch does not
                    // restore them itself and any reversal is left to the transaction manager.
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - ApplicationGroups
        /// <summary>
        /// Gets/Sets ApplicationGroups property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.ApplicationGroups = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public ApplicationGroupDictionary ApplicationGroups
        {
            // Same lazy pattern keyed by ApplicationGroupsSchemaName: reading the property on a
            // fresh instance creates an ApplicationGroupDictionary, stores it and subscribes it,
            // so even a read changes m_objects.
            get 
            {
                object obj;

                // The cast is to ApplicationGroupDictionary; another type stored under this key
                // makes the getter throw.
                if(m_objects.TryGetValue(ApplicationGroupsSchemaName, out obj) == true)
                    return (ApplicationGroupDictionary)obj;

                ApplicationGroupDictionary child = ApplicationGroupDictionary.ManufactureInstance();
                if(child != null)
                {
                    m_objects[ApplicationGroupsSchemaName] = child;
                    SubscribeToChildObject(ApplicationGroupsSchemaName, child);                    
                }
                return child;
            }
            set
            {
                // Ownership is checked first; an owned value throws AomObjectAlreadyOwnedException
                // and the existing ApplicationGroups child remains in place.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(ApplicationGroupsSchemaName, out current);
                isCurrentNull = IsObjectNull(ApplicationGroupsSchemaName);

                PropertyArgs e = new PropertyArgs(this, ApplicationGroupsSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(ApplicationGroupsSchemaName);
                }
                // For example, assigning null while a child exists unsubscribes that child, writes
                // null, then removes the key; the next get returns a newly manufactured
                // ApplicationGroupDictionary.
                m_objects[ApplicationGroupsSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(ApplicationGroupsSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(ApplicationGroupsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // BeginTransaction comes after the dictionary swap, so only the Changed
                    // notifications run inside the transaction.
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(ApplicationGroupsSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - Info
        /// <summary>
        /// Gets/Sets Info property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.Info = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public ConfigurationInfo Info
        {
            // Returns the ConfigurationInfo child stored under InfoSchemaName, manufacturing and
            // subscribing one on first access.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(InfoSchemaName, out obj) == true)
                    return (ConfigurationInfo)obj;

                // A null from the factory is returned without being stored, leaving the Info slot
                // empty.
                ConfigurationInfo child = ConfigurationInfo.ManufactureInstance();
                if(child != null)
                {
                    m_objects[InfoSchemaName] = child;
                    SubscribeToChildObject(InfoSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                // On a first assignment current is null because TryGetValue found no entry under
                // InfoSchemaName.
                m_objects.TryGetValue(InfoSchemaName, out current);
                isCurrentNull = IsObjectNull(InfoSchemaName);

                PropertyArgs e = new PropertyArgs(this, InfoSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(InfoSchemaName);
                }
                // The indexer adds or replaces the entry, so a replaced ConfigurationInfo is
                // dropped from m_objects after it has been unsubscribed.
                m_objects[InfoSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(InfoSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(InfoSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(InfoSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        // Undo handles business rule violations and Rollback everything else; with
                        // a null manager both are skipped and the same exception object is
                        // rethrown.
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - DefaultRules
        /// <summary>
        /// Gets/Sets DefaultRules property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.DefaultRules = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public DefaultRules DefaultRules
        {
            // Lazy getter for DefaultRules; the first read manufactures, stores and subscribes a
            // default child.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(DefaultRulesSchemaName, out obj) == true)
                    return (DefaultRules)obj;

                // The property and its type share the name DefaultRules; C# resolves the simple
                // name to the type when member lookup on the type succeeds, so this calls the
                // type's static factory, not a member of the property value.
                DefaultRules child = DefaultRules.ManufactureInstance();
                if(child != null)
                {
                    m_objects[DefaultRulesSchemaName] = child;
                    SubscribeToChildObject(DefaultRulesSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(DefaultRulesSchemaName, out current);
                isCurrentNull = IsObjectNull(DefaultRulesSchemaName);

                PropertyArgs e = new PropertyArgs(this, DefaultRulesSchemaName, true, value, current, isCurrentNull);
                // OnChanging subscribers receive both the proposed value and the existing child
                // before either one is detached or attached.
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(DefaultRulesSchemaName);
                }
                // When value is null this write is undone by the Remove below, so no null entry
                // survives the setter.
                m_objects[DefaultRulesSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(DefaultRulesSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(DefaultRulesSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    // OnPropertyChanged gets only the key string, which is also the m_objects key
                    // and the name carried in the event args.
                    OnPropertyChanged(DefaultRulesSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - MessageSettings
        /// <summary>
        /// Gets/Sets MessageSettings property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.MessageSettings = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public MessageSettings MessageSettings
        {
            // Lazy getter; as with DefaultRules, the type and the property both carry the name
            // MessageSettings, and the factory call below resolves to the type.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(MessageSettingsSchemaName, out obj) == true)
                    return (MessageSettings)obj;

                MessageSettings child = MessageSettings.ManufactureInstance();
                if(child != null)
                {
                    m_objects[MessageSettingsSchemaName] = child;
                    SubscribeToChildObject(MessageSettingsSchemaName, child);                    
                }
                return child;
            }
            set
            {
                // A MessageSettings object that already reports IsOwned cannot be assigned here;
                // the exception is thrown before OnChanging, so no notification is sent.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(MessageSettingsSchemaName, out current);
                isCurrentNull = IsObjectNull(MessageSettingsSchemaName);

                PropertyArgs e = new PropertyArgs(this, MessageSettingsSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(MessageSettingsSchemaName);
                }
                m_objects[MessageSettingsSchemaName] = value;

                // The null and non-null paths are exclusive: null ends with the key removed and no
                // subscription, non-null ends with the key set and the new child subscribed.
                if (value == null)
                {
                    m_objects.Remove(MessageSettingsSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(MessageSettingsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(MessageSettingsSchemaName);

                    // Commit runs only when both change notifications returned normally.
                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - ArchivingSettings
        /// <summary>
        /// Gets/Sets ArchivingSettings property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.ArchivingSettings = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public ArchivingSettings ArchivingSettings
        {
            // Supplies the ArchivingSettings child, whose type and property share a name; the
            // first read stores it, so later reads and the setter's TryGetValue both find it.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(ArchivingSettingsSchemaName, out obj) == true)
                    return (ArchivingSettings)obj;

                ArchivingSettings child = ArchivingSettings.ManufactureInstance();
                if(child != null)
                {
                    m_objects[ArchivingSettingsSchemaName] = child;
                    SubscribeToChildObject(ArchivingSettingsSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(ArchivingSettingsSchemaName, out current);
                // IsObjectNull is asked about the key, not about current, so its answer comes from
                // the base class's view of the slot.
                isCurrentNull = IsObjectNull(ArchivingSettingsSchemaName);

                PropertyArgs e = new PropertyArgs(this, ArchivingSettingsSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    // Runs whenever an entry exists, even when value is the same instance as
                    // current.
                    UnsubscribeFromChildObject(ArchivingSettingsSchemaName);
                }
                m_objects[ArchivingSettingsSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(ArchivingSettingsSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(ArchivingSettingsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(ArchivingSettingsSchemaName);

                    // Without a manager the notifications have already run by this point and there
                    // is nothing to commit.
                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    // The exception leaves the setter after m_objects already holds the new value.
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - UserRules
        /// <summary>
        /// Gets/Sets UserRules property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.UserRules = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public UserRuleDictionary UserRules
        {
            // Returns the UserRuleDictionary stored under UserRulesSchemaName or, on first access,
            // a newly manufactured one that is stored and subscribed before it is returned.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(UserRulesSchemaName, out obj) == true)
                    return (UserRuleDictionary)obj;

                UserRuleDictionary child = UserRuleDictionary.ManufactureInstance();
                if(child != null)
                {
                    m_objects[UserRulesSchemaName] = child;
                    SubscribeToChildObject(UserRulesSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                // The lookup result is not tested; a missing key leaves current null and the
                // unsubscribe step is skipped.
                m_objects.TryGetValue(UserRulesSchemaName, out current);
                isCurrentNull = IsObjectNull(UserRulesSchemaName);

                PropertyArgs e = new PropertyArgs(this, UserRulesSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(UserRulesSchemaName);
                }
                m_objects[UserRulesSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(UserRulesSchemaName);
                }
                
                // Subscription happens before any Changed notification, so handlers of OnChanged
                // already see the new child attached.
                if (value != null)
                {
                    SubscribeToChildObject(UserRulesSchemaName, value);
                }
                
                // Taken once so the manager stays the same across the try and the catch.
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(UserRulesSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - GroupRules
        /// <summary>
        /// Gets/Sets GroupRules property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.GroupRules = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public GroupRuleDictionary GroupRules
        {
            // Lazy getter for GroupRules following the same pattern: lookup, otherwise
            // manufacture, store and subscribe.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(GroupRulesSchemaName, out obj) == true)
                    return (GroupRuleDictionary)obj;

                GroupRuleDictionary child = GroupRuleDictionary.ManufactureInstance();
                if(child != null)
                {
                    m_objects[GroupRulesSchemaName] = child;
                    SubscribeToChildObject(GroupRulesSchemaName, child);                    
                }
                return child;
            }
            set
            {
                // Precondition for assignment: value is null or not owned; anything else throws
                // before state is read.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(GroupRulesSchemaName, out current);
                isCurrentNull = IsObjectNull(GroupRulesSchemaName);

                PropertyArgs e = new PropertyArgs(this, GroupRulesSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(GroupRulesSchemaName);
                }
                // After this write, the getter returns value until the property is set again.
                m_objects[GroupRulesSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(GroupRulesSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(GroupRulesSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(GroupRulesSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    // Business rule violations get Undo, other exceptions Rollback; both branches
                    // fall through to the rethrow.
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - DeviceRules
        /// <summary>
        /// Gets/Sets DeviceRules property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.DeviceRules = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public DeviceRuleDictionary DeviceRules
        {
            // Returns the DeviceRuleDictionary under DeviceRulesSchemaName, creating it on first
            // read; a stored object of another type makes the cast throw.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(DeviceRulesSchemaName, out obj) == true)
                    return (DeviceRuleDictionary)obj;

                DeviceRuleDictionary child = DeviceRuleDictionary.ManufactureInstance();
                if(child != null)
                {
                    m_objects[DeviceRulesSchemaName] = child;
                    SubscribeToChildObject(DeviceRulesSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(DeviceRulesSchemaName, out current);
                isCurrentNull = IsObjectNull(DeviceRulesSchemaName);

                PropertyArgs e = new PropertyArgs(this, DeviceRulesSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(DeviceRulesSchemaName);
                }
                // Removal on null happens after this write, so the slot becomes absent rather than
                // holding null.
                m_objects[DeviceRulesSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(DeviceRulesSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(DeviceRulesSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // The transaction covers OnChanged and OnPropertyChanged only; OnChanging and
                    // the subscription swap ran before it began.
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(DeviceRulesSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - CustomRules
        /// <summary>
        /// Gets/Sets CustomRules property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.CustomRules = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public CustomRuleDictionary CustomRules
        {
            // Lazy getter for CustomRules; the default CustomRuleDictionary is created only when
            // no entry exists under CustomRulesSchemaName.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(CustomRulesSchemaName, out obj) == true)
                    return (CustomRuleDictionary)obj;

                CustomRuleDictionary child = CustomRuleDictionary.ManufactureInstance();
                if(child != null)
                {
                    m_objects[CustomRulesSchemaName] = child;
                    SubscribeToChildObject(CustomRulesSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(CustomRulesSchemaName, out current);
                isCurrentNull = IsObjectNull(CustomRulesSchemaName);

                // The changing event is the last point before mutation; what follows modifies
                // m_objects and the subscriptions.
                PropertyArgs e = new PropertyArgs(this, CustomRulesSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(CustomRulesSchemaName);
                }
                // Replacing one CustomRuleDictionary with another leaves only the new one
                // reachable through this key.
                m_objects[CustomRulesSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(CustomRulesSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(CustomRulesSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(CustomRulesSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    // Rethrows the caught exception after Undo or Rollback, so callers see the
                    // same exception type that the notification raised.
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - ScriptedRules
        /// <summary>
        /// Gets/Sets ScriptedRules property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.ScriptedRules = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public ScriptedRuleDictionary ScriptedRules
        {
            // Returns the ScriptedRuleDictionary child, manufacturing and subscribing a default
            // one when the key is absent.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(ScriptedRulesSchemaName, out obj) == true)
                    return (ScriptedRuleDictionary)obj;

                ScriptedRuleDictionary child = ScriptedRuleDictionary.ManufactureInstance();
                if(child != null)
                {
                    m_objects[ScriptedRulesSchemaName] = child;
                    SubscribeToChildObject(ScriptedRulesSchemaName, child);                    
                }
                return child;
            }
            set
            {
                // Null skips the ownership check and clears the ScriptedRules slot.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(ScriptedRulesSchemaName, out current);
                isCurrentNull = IsObjectNull(ScriptedRulesSchemaName);

                PropertyArgs e = new PropertyArgs(this, ScriptedRulesSchemaName, true, value, current, isCurrentNull);
                // Handlers get the old child and isCurrentNull exactly as they were before the
                // assignment.
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(ScriptedRulesSchemaName);
                }
                m_objects[ScriptedRulesSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(ScriptedRulesSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(ScriptedRulesSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(ScriptedRulesSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    // AomBusinessRuleViolationException is the only type that selects Undo; every
                    // other exception, including one from OnPropertyChanged, selects Rollback.
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - ProcessRules
        /// <summary>
        /// Gets/Sets ProcessRules property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.ProcessRules = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public ProcessRuleDictionary ProcessRules
        {
            // Lazy getter for ProcessRules, keyed by ProcessRulesSchemaName.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(ProcessRulesSchemaName, out obj) == true)
                    return (ProcessRuleDictionary)obj;

                ProcessRuleDictionary child = ProcessRuleDictionary.ManufactureInstance();
                // A null child is neither stored nor subscribed, so the getter may return null
                // only when the factory does.
                if(child != null)
                {
                    m_objects[ProcessRulesSchemaName] = child;
                    SubscribeToChildObject(ProcessRulesSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(ProcessRulesSchemaName, out current);
                isCurrentNull = IsObjectNull(ProcessRulesSchemaName);

                PropertyArgs e = new PropertyArgs(this, ProcessRulesSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(ProcessRulesSchemaName);
                }
                // Example: setting a new ProcessRuleDictionary while one exists unsubscribes the
                // old one, overwrites the entry, subscribes the new one, then raises the Changed
                // notifications.
                m_objects[ProcessRulesSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(ProcessRulesSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(ProcessRulesSchemaName, value);
                }
                
                // A null manager means no transaction is begun or committed, and the catch
                // performs no undo or rollback.
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(ProcessRulesSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - EngineeringKeys
        /// <summary>
        /// Gets/Sets EngineeringKeys property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.EngineeringKeys = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public EngineeringKeyCollection EngineeringKeys
        {
            // Lazy getter for EngineeringKeys, whose child is an EngineeringKeyCollection rather
            // than a dictionary; the access pattern is the same.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(EngineeringKeysSchemaName, out obj) == true)
                    return (EngineeringKeyCollection)obj;

                EngineeringKeyCollection child = EngineeringKeyCollection.ManufactureInstance();
                if(child != null)
                {
                    m_objects[EngineeringKeysSchemaName] = child;
                    SubscribeToChildObject(EngineeringKeysSchemaName, child);                    
                }
                return child;
            }
            set
            {
                // An owned EngineeringKeyCollection is refused with AomObjectAlreadyOwnedException
                // before OnChanging runs.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(EngineeringKeysSchemaName, out current);
                isCurrentNull = IsObjectNull(EngineeringKeysSchemaName);

                PropertyArgs e = new PropertyArgs(this, EngineeringKeysSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(EngineeringKeysSchemaName);
                }
                // The entry is written before the null check, so Remove below deletes the
                // just-written null.
                m_objects[EngineeringKeysSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(EngineeringKeysSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(EngineeringKeysSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(EngineeringKeysSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    // Recovery choice depends only on the exception type: Undo for business rule
                    // violations, Rollback otherwise.
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - AuditEventFilteringSettings
        /// <summary>
        /// Gets/Sets AuditEventFilteringSettings property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.AuditEventFilteringSettings = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public AuditEventFiltering AuditEventFilteringSettings
        {
            // The property name AuditEventFilteringSettings differs from its type
            // AuditEventFiltering; the key constant follows the property name, and a default is
            // manufactured on first read.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(AuditEventFilteringSettingsSchemaName, out obj) == true)
                    return (AuditEventFiltering)obj;

                AuditEventFiltering child = AuditEventFiltering.ManufactureInstance();
                if(child != null)
                {
                    m_objects[AuditEventFilteringSettingsSchemaName] = child;
                    SubscribeToChildObject(AuditEventFilteringSettingsSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(AuditEventFilteringSettingsSchemaName, out current);
                isCurrentNull = IsObjectNull(AuditEventFilteringSettingsSchemaName);

                PropertyArgs e = new PropertyArgs(this, AuditEventFilteringSettingsSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(AuditEventFilteringSettingsSchemaName);
                }
                // Stored under AuditEventFilteringSettingsSchemaName, the same key that the getter
                // and the events use.
                m_objects[AuditEventFilteringSettingsSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(AuditEventFilteringSettingsSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(AuditEventFilteringSettingsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    // Notifications use AuditEventFilteringSettingsSchemaName, so listeners see
                    // the property name, not the type name.
                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(AuditEventFilteringSettingsSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - ApplicationTerminationSettings
        /// <summary>
        /// Gets/Sets ApplicationTerminationSettings property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.ApplicationTerminationSettings = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public ApplicationTerminationSettings ApplicationTerminationSettings
        {
            // Returns the ApplicationTerminationSettings child, where the type and property share
            // a name, creating and subscribing a default when absent.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(ApplicationTerminationSettingsSchemaName, out obj) == true)
                    return (ApplicationTerminationSettings)obj;

                ApplicationTerminationSettings child = ApplicationTerminationSettings.ManufactureInstance();
                if(child != null)
                {
                    m_objects[ApplicationTerminationSettingsSchemaName] = child;
                    SubscribeToChildObject(ApplicationTerminationSettingsSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(ApplicationTerminationSettingsSchemaName, out current);
                isCurrentNull = IsObjectNull(ApplicationTerminationSettingsSchemaName);

                PropertyArgs e = new PropertyArgs(this, ApplicationTerminationSettingsSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                // The old child is detached only when one was found; current reflects the entry
                // read before OnChanging.
                if(current != null)
                {
                    UnsubscribeFromChildObject(ApplicationTerminationSettingsSchemaName);
                }
                m_objects[ApplicationTerminationSettingsSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(ApplicationTerminationSettingsSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(ApplicationTerminationSettingsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // Begins a transaction only when a manager exists; the subscription change
                    // above is already in place either way.
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(ApplicationTerminationSettingsSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - PDMConfiguration
        /// <summary>
        /// Gets/Sets PDMConfiguration property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.PDMConfiguration = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public PDMConfigurationInfo PDMConfiguration
        {
            // The PDMConfiguration property holds a PDMConfigurationInfo; the key constant matches
            // the property name, and a default is manufactured on first access.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(PDMConfigurationSchemaName, out obj) == true)
                    return (PDMConfigurationInfo)obj;

                PDMConfigurationInfo child = PDMConfigurationInfo.ManufactureInstance();
                if(child != null)
                {
                    m_objects[PDMConfigurationSchemaName] = child;
                    SubscribeToChildObject(PDMConfigurationSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(PDMConfigurationSchemaName, out current);
                isCurrentNull = IsObjectNull(PDMConfigurationSchemaName);

                // The args hold the PDMConfigurationInfo being assigned and the previous one, if
                // any.
                PropertyArgs e = new PropertyArgs(this, PDMConfigurationSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(PDMConfigurationSchemaName);
                }
                m_objects[PDMConfigurationSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(PDMConfigurationSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(PDMConfigurationSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(PDMConfigurationSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    // Undo for business rule violations and Rollback otherwise, then the exception
                    // continues to the caller.
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - UrlFilterSettings
        /// <summary>
        /// Gets/Sets UrlFilterSettings property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.UrlFilterSettings = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public UrlFilter UrlFilterSettings
        {
            // The UrlFilterSettings property holds a UrlFilter, created lazily under
            // UrlFilterSettingsSchemaName.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(UrlFilterSettingsSchemaName, out obj) == true)
                    return (UrlFilter)obj;

                UrlFilter child = UrlFilter.ManufactureInstance();
                if(child != null)
                {
                    m_objects[UrlFilterSettingsSchemaName] = child;
                    SubscribeToChildObject(UrlFilterSettingsSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(UrlFilterSettingsSchemaName, out current);
                isCurrentNull = IsObjectNull(UrlFilterSettingsSchemaName);

                PropertyArgs e = new PropertyArgs(this, UrlFilterSettingsSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                // Unsubscribing uses the key only, so it removes whatever child was registered
                // under UrlFilterSettingsSchemaName.
                if(current != null)
                {
                    UnsubscribeFromChildObject(UrlFilterSettingsSchemaName);
                }
                m_objects[UrlFilterSettingsSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(UrlFilterSettingsSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(UrlFilterSettingsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(UrlFilterSettingsSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        // Reached only for business rule violations; other failures take the
                        // Rollback branch.
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    throw x;
                }
            }
        }
        #endregion

        #region Child Object - OnDemandConfigChangeSettings
        /// <summary>
        /// Gets/Sets OnDemandConfigChangeSettings property of AM:Configuration schema.
        /// </summary>
        /// <example>
        /// <code>
        ///     AM.Configuration configuration = AM.Configuration.ManufactureInstance();
        ///     configuration.OnDemandConfigChangeSettings = value;
        /// </code>
        /// </example>
        [AomXmlObject]
        [Browsable(false)]
        public OnDemandConfigChangeSettings OnDemandConfigChangeSettings
        {
            // Lazy getter for OnDemandConfigChangeSettings, where the type and property share a
            // name; the first read stores and subscribes a default child.
            get 
            {
                object obj;

                if(m_objects.TryGetValue(OnDemandConfigChangeSettingsSchemaName, out obj) == true)
                    return (OnDemandConfigChangeSettings)obj;

                OnDemandConfigChangeSettings child = OnDemandConfigChangeSettings.ManufactureInstance();
                if(child != null)
                {
                    m_objects[OnDemandConfigChangeSettingsSchemaName] = child;
                    SubscribeToChildObject(OnDemandConfigChangeSettingsSchemaName, child);                    
                }
                return child;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object current;
                bool isCurrentNull = false;
                m_objects.TryGetValue(OnDemandConfigChangeSettingsSchemaName, out current);
                isCurrentNull = IsObjectNull(OnDemandConfigChangeSettingsSchemaName);

                PropertyArgs e = new PropertyArgs(this, OnDemandConfigChangeSettingsSchemaName, true, value, current, isCurrentNull);
                OnChanging(this, e);

                if(current != null)
                {
                    UnsubscribeFromChildObject(OnDemandConfigChangeSettingsSchemaName);
                }
                // After this write and the optional removal, the slot holds the new value or is
                // absent, never a stored null.
                m_objects[OnDemandConfigChangeSettingsSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(OnDemandConfigChangeSettingsSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(OnDemandConfigChangeSettingsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // As in every setter here, the transaction wraps only the two Changed
                    // notifications.
                    if (t != null)
                        t.BeginTransaction();

                    e.Type = Action.Changed;
                    OnChanged(this, e);
                    OnPropertyChanged(OnDemandConfigChangeSettingsSchemaName);

                    if (t != null)
                        t.Commit();
                }
                catch (Exception x)
                {
                    if (x is AomBusinessRuleViolationException)
                    {
                        if (t != null)
                            t.Undo();
                    }
                    else
                    {
                        if (t != null)
                            t.Rollback();
                    }
                    // Rethrows after recovery, so a failed assignment still reports the exception
                    // while m_objects already reflects the new value.
                    throw x;
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the inherited Xml property, so printing or logging the object yields its XML
        /// form rather than a type name.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion
        
        #region Constants

        /// <summary>
        /// Each constant is the m_objects key and the name passed to the events for one child
        /// property; the values must stay distinct, since two properties sharing a key would share
        /// one slot and the getters' casts would fail.
        /// </summary>
        public const string URMPoliciesSchemaName = "URMPolicies";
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
        public const string UrlFilterSettingsSchemaName = "UrlFilterSettings";
        public const string OnDemandConfigChangeSettingsSchemaName = "OnDemandConfigChangeSettings";

        /// <summary>
        /// A static field rather than a const, holding the same text as AomSchemaClassName so the
        /// schema name can be read without an instance.
        /// </summary>
        public static String AomStaticSchemaClassName = "AM.Configuration";
        #endregion
    }
    #endregion
}
