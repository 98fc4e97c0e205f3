/*
 * Defines a policy object with a name, a description and a PolicyType enum. It also has two child
 * collections: a URMGroupBehaviourDictionary of group membership actions and a
 * URMPrivilegeDictionary of privilege actions. Scalar values live in the base's m_attributes and
 * m_enums maps and fall back to defaults in AMSchema.Definition.Static; child collections live in
 * m_objects and are created on first read. Every setter captures the old value, raises OnChanging,
 * stores, then raises OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager is present, calling Undo on business rule violations and Rollback on other
 * failures. Instances are created through ManufactureInstance, which runs Reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;

namespace AM
{
    [Serializable]
    [AomXmlClassAttribute( FullyQualifiedName = "AM.URMPolicy" )]
    public class URMPolicy : AomObject
    {        
        #region member attributes

        /// <summary>
        /// When both static fields are set and the name is non-empty, ManufactureInstance builds
        /// this named type instead, and the setting is shared by every caller in the process.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// These are short keys into m_attributes, m_enums and m_objects, also used as property
        /// names in change events; schema lookups use the 'AM.URMPolicy.' prefixed names.
        /// </summary>
        public const string NameSchemaName = "Name";
        public const string DescriptionSchemaName = "Description";
        public const string PolicyTypeSchemaName = "PolicyType";
        public const string GroupMembershipActionsSchemaName = "GroupMembershipActions";
        public const string PrivilegeActionsSchemaName = "PrivilegeActions";
        
        #endregion
        
        /// <summary>
        /// The constructor is protected, so instances come from ManufactureInstance and Reset is
        /// not skipped.
        /// </summary>
        protected URMPolicy()
        {
            
        }

        public new static URMPolicy ManufactureInstance()
        {
            URMPolicy obj = null;

            if (URMPolicy.SubClassAssembly != null && URMPolicy.SubClassName != null && URMPolicy.SubClassName.Length > 0)
            {
                Type t = URMPolicy.SubClassAssembly.GetType(URMPolicy.SubClassName);
                // This is a reflection call with no arguments to the subclass's static
                // ManufactureInstance; a result that is not a URMPolicy becomes null through 'as'
                // and triggers the exception below.
                obj = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMPolicy;
            }
            else
            {
                obj = new URMPolicy();
            }

            if (obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicy");
            }
            
            obj.Reset();

            return obj;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.URMPolicy";
            }
        }

        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return global::AM.AMSchema.Definition;
            }
        }

        
        
        #region member attributes

        public static string AomStaticSchemaClassName = "AM.URMPolicy";
        #endregion

        
        #region Attributes

     
        [AomXmlAttribute()]
        public string Name
        {
            get
            {
                object value = null;

                // The getter returns the stored name if one was set, or else the schema default
                // for 'AM.URMPolicy.Name' without storing it; if the schema has no such entry, an
                // ApplicationException is thrown.
                if (m_attributes.TryGetValue(NameSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else
                {
                    AomAttribute schemaAttribute = null;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Name", out schemaAttribute))
                    {
                        return Convert.ToString(schemaAttribute.Default);
                    }

                    throw new ApplicationException("ERROR: The attribute 'AM.URMPolicy.Name' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }

            set
            {
                object o = null;
                bool isDefault = false;

                // For the change event, the previous value is the stored one or the schema
                // default, and isDefault is true only in the latter case.
                if (!m_attributes.TryGetValue(NameSchemaName, out o))
                {
                    AomAttribute schemaAttribute = null;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Name", out schemaAttribute))
                    {
                        o = Convert.ToString(schemaAttribute.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, NameSchemaName, true, value, o, isDefault);
                // OnChanging is raised before storing, so an exception here leaves the old stored
                // value in place.
                OnChanging(this, eventArgs);

                // The value is stored before the transaction begins, and the catch below does not
                // remove it; it only tells the manager to Undo or Rollback.
                m_attributes[NameSchemaName] = value;

                Manager tm = TransactionManager;

                // Begin, the events and Commit share one try, so a failure in any listener or in
                // Commit itself reaches the catch.
                try
                {
                    if (tm != null) { tm.BeginTransaction(); }
                    eventArgs.Type = ValroTro.Aom.Events.Action.SetProp;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(NameSchemaName);
                    if (tm != null) { tm.Commit(); }
                }
                catch (Exception e)
                {
                    // AomBusinessRuleViolationException leads to Undo and anything else to
                    // Rollback, and in both cases the exception is rethrown.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) { tm.Undo(); }
                    }
                    else
                    {
                        if (tm != null) { tm.Rollback(); }
                    }

                    throw e;
                }
            }
        }
        
        [AomXmlAttribute()]
        public string Description
        {
            get
            {
                object value = null;

                if (m_attributes.TryGetValue(DescriptionSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else
                {
                    AomAttribute schemaAttribute = null;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Description", out schemaAttribute))
                    {
                        return Convert.ToString(schemaAttribute.Default);
                    }

                    throw new ApplicationException("ERROR: The attribute 'AM.URMPolicy.Description' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }

            // This setter follows the Name setter step for step, keyed by DescriptionSchemaName
            // and the 'AM.URMPolicy.Description' schema entry.
            set
            {
                object o = null;
                bool isDefault = false;

                if (!m_attributes.TryGetValue(DescriptionSchemaName, out o))
                {
                    AomAttribute schemaAttribute = null;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicy.Description", out schemaAttribute))
                    {
                        o = Convert.ToString(schemaAttribute.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, DescriptionSchemaName, true, value, o, isDefault);
                OnChanging(this, eventArgs);

                m_attributes[DescriptionSchemaName] = value;

                Manager tm = TransactionManager;

                try
                {
                    if (tm != null) { tm.BeginTransaction(); }
                    eventArgs.Type = ValroTro.Aom.Events.Action.SetProp;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(DescriptionSchemaName);
                    if (tm != null) { tm.Commit(); }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) { tm.Undo(); }
                    }
                    else
                    {
                        if (tm != null) { tm.Rollback(); }
                    }

                    throw e;
                }
            }
        }
        #endregion
        
        #region Enums

        [AomXmlEnumAttribute(
                   Type = "Integer"
                )]
        public URMPolicyType PolicyType
        {
            get
            {
                object value = null;

                if (m_enums.TryGetValue(PolicyTypeSchemaName, out value))
                {
                    // Stored entries go through ToString and Enum.Parse, so an enum value and its
                    // name or numeric text are all accepted.
                    return (URMPolicyType)Enum.Parse(typeof(URMPolicyType), value.ToString());
                }
                else
                {
                    AomEnum schemaAttribute = null;

                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPolicy.PolicyType", out schemaAttribute))
                    {
                        // When no PolicyType has been stored, the getter parses the schema enum's
                        // Value without writing it into m_enums.
                        return (URMPolicyType)Enum.Parse(typeof(URMPolicyType), schemaAttribute.Value.ToString());
                    }

                    throw new ApplicationException("ERROR: The enum 'AM.URMPolicy.PolicyType' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }

            set
            {
                // This check runs first: a value that URMPolicyTypeHelpers rejects throws
                // ArgumentOutOfRangeException listing the allowed values, with no events raised
                // and nothing stored.
                if (!URMPolicyTypeHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMPolicyTypeHelpers.AllowedValues);
                }

                object o = null;
                bool isDefault = false;

                if (!m_enums.TryGetValue(PolicyTypeSchemaName, out o))
                {
                    AomEnum schemaAttribute = null;

                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPolicy.PolicyType", out schemaAttribute))
                    {
                        isDefault = true;
                        // The schema default is parsed into URMPolicyType, so the event's old
                        // value has the enum type.
                        o = (URMPolicyType)Enum.Parse(typeof(URMPolicyType), schemaAttribute.Value.ToString());

                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, PolicyTypeSchemaName, true, value, o, isDefault);
                OnChanging(this, eventArgs);

                m_enums[PolicyTypeSchemaName] = value;

                Manager tm = TransactionManager;

                try
                {
                    if (tm != null) { tm.BeginTransaction(); }
                    eventArgs.Type = ValroTro.Aom.Events.Action.SetProp;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(PolicyTypeSchemaName);
                    if (tm != null) { tm.Commit(); }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) { tm.Undo(); }
                    }
                    else
                    {
                        if (tm != null) { tm.Rollback(); }
                    }

                    throw e;
                }
            }
        }
        #endregion
        #region Objects

        [AomXmlObject]
        [Browsable(false)]
        public URMGroupBehaviourDictionary GroupMembershipActions
        {
            get
            {
                object value = null;

                // An existing child is returned as is.
                if (m_objects.TryGetValue(GroupMembershipActionsSchemaName, out value))
                {
                    return (URMGroupBehaviourDictionary)value;
                }
                else
                {
                    // The first read creates an empty dictionary, stores it in m_objects and
                    // subscribes to it, so later reads return that same instance.
                    URMGroupBehaviourDictionary ochild = global::AM.URMGroupBehaviourDictionary.ManufactureInstance();

                    if (ochild != null)
                    {
                        // No OnChanging or OnChanged events are raised for this creation on first
                        // read.
                        m_objects[GroupMembershipActionsSchemaName] = ochild;

                        SubscribeToChildObject(GroupMembershipActionsSchemaName, ochild);
                    }

                    return ochild;
                }
            }

            set
            {
                // A dictionary whose IsOwned is true is refused, while null is allowed and clears
                // the slot.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object o = null;
                bool isDefault = false;
                // TryGetValue leaves o null when nothing was stored, and IsObjectNull supplies
                // isDefault for the event.
                m_objects.TryGetValue(GroupMembershipActionsSchemaName, out o);
                isDefault = IsObjectNull(GroupMembershipActionsSchemaName);

                PropertyArgs eventArgs = new PropertyArgs(this, GroupMembershipActionsSchemaName, true, value, o, isDefault);
                OnChanging(this, eventArgs);

                // Only an existing child is unsubscribed, and this happens before the slot is
                // overwritten.
                if (o != null)
                {
                    UnsubscribeFromChildObject(GroupMembershipActionsSchemaName);
                }

                m_objects[GroupMembershipActionsSchemaName] = value;

                // Assigning null removes the entry rather than keeping a null, so setting
                // GroupMembershipActions to null and reading it back yields a freshly manufactured
                // empty dictionary, not null.
                if (value == null)
                {
                    m_objects.Remove(GroupMembershipActionsSchemaName);
                }

                if (value != null)
                {
                    // The new child is subscribed under the same schema name that
                    // UnsubscribeFromChildObject uses for the old one.
                    SubscribeToChildObject(GroupMembershipActionsSchemaName, (AomObjectBase)value);
                }

                Manager tm = TransactionManager;

                try
                {
                    // The transaction covers only the events, because ownership and subscription
                    // changes above are already made when it begins.
                    if (tm != null) { tm.BeginTransaction(); }
                    eventArgs.Type = ValroTro.Aom.Events.Action.SetProp;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(GroupMembershipActionsSchemaName);
                    if (tm != null) { tm.Commit(); }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) { tm.Undo(); }
                    }
                    else
                    {
                        if (tm != null) { tm.Rollback(); }
                    }

                    throw e;
                }
            }
        }
        
        /// <summary>
        /// This property has the same first-read creation, IsOwned check and subscription handling
        /// as GroupMembershipActions, but for a URMPrivilegeDictionary under
        /// PrivilegeActionsSchemaName.
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public URMPrivilegeDictionary PrivilegeActions
        {
            get
            {
                object value = null;

                if (m_objects.TryGetValue(PrivilegeActionsSchemaName, out value))
                {
                    return (URMPrivilegeDictionary)value;
                }
                else
                {
                    URMPrivilegeDictionary ochild = global::AM.URMPrivilegeDictionary.ManufactureInstance();

                    if (ochild != null)
                    {
                        m_objects[PrivilegeActionsSchemaName] = ochild;

                        SubscribeToChildObject(PrivilegeActionsSchemaName, ochild);
                    }

                    return ochild;
                }
            }

            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object o = null;
                bool isDefault = false;
                m_objects.TryGetValue(PrivilegeActionsSchemaName, out o);
                isDefault = IsObjectNull(PrivilegeActionsSchemaName);

                PropertyArgs eventArgs = new PropertyArgs(this, PrivilegeActionsSchemaName, true, value, o, isDefault);
                OnChanging(this, eventArgs);

                if (o != null)
                {
                    UnsubscribeFromChildObject(PrivilegeActionsSchemaName);
                }

                m_objects[PrivilegeActionsSchemaName] = value;

                if (value == null)
                {
                    // Null again clears the slot, so a later read creates a new
                    // URMPrivilegeDictionary.
                    m_objects.Remove(PrivilegeActionsSchemaName);
                }

                if (value != null)
                {
                    SubscribeToChildObject(PrivilegeActionsSchemaName, (AomObjectBase)value);
                }

                Manager tm = TransactionManager;

                try
                {
                    if (tm != null) { tm.BeginTransaction(); }
                    eventArgs.Type = ValroTro.Aom.Events.Action.SetProp;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(PrivilegeActionsSchemaName);
                    if (tm != null) { tm.Commit(); }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) { tm.Undo(); }
                    }
                    else
                    {
                        if (tm != null) { tm.Rollback(); }
                    }

                    throw e;
                }
            }
        }
        #endregion
        
        /// <summary>
        /// This returns the policy's Xml text rather than its type name.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
        }
    }
}
