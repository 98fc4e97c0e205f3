/*
 * Extends URMRuleItem with a second child object, Policy, a URMPolicyReference held in m_objects,
 * while inheriting KeyPath, the three flags and Application. Its static members hide the base ones
 * with new. So URMRuleItemPolicy.SubClassAssembly and SubClassName are separate fields that
 * redirect only this class's ManufactureInstance. Policy is manufactured and subscribed on first
 * read. Assigning it rejects an already owned object and raises changing and changed
 * notifications, the latter inside a transaction when a manager is present.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

using ValroTro.Aom.Serialization.Attributes;
using Eltator.AM;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;

namespace Eltator.AM
{
    [Serializable]
    [AomXmlClassAttribute (FullyQualifiedName="AM.URMRuleItemPolicy")]
    public class URMRuleItemPolicy : URMRuleItem //AM.URMRuleItemPolicy
    {
        /// <summary>
        /// Hides the base field, so the base class keeps its own value, AM.URMRuleItem, under the
        /// same name.
        /// </summary>
        public static new string AomStaticSchemaClassName = @"AM.URMRuleItemPolicy";
        public static new Assembly SubClassAssembly;
        public static new string SubClassName;
        /// <summary>
        /// Protected; runs the base constructor, and ManufactureInstance calls Reset afterwards.
        /// </summary>
        protected URMRuleItemPolicy() : base()
        {
        }
        
        /// <summary>
        /// Separate from URMRuleItem.ManufactureInstance, which uses the base class's own subclass
        /// fields. A reflected factory here must return a URMRuleItemPolicy, or the as cast yields
        /// null and the exception below is thrown.
        /// </summary>
        public static new URMRuleItemPolicy ManufactureInstance() 
        {
            URMRuleItemPolicy newinst = null;
            if ((SubClassAssembly != null) && (SubClassName != null) &&(SubClassName.Length > 0))
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                newinst = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null,null,null) as URMRuleItemPolicy;
                if (newinst == null) {
                }
            }
            else 
            {
                newinst = new URMRuleItemPolicy();
            }
            if (newinst == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemPolicy");
            }
            newinst.Reset();
            return newinst;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName 
        {
            get
            {
              // Overrides the base name so an instance reports AM.URMRuleItemPolicy even when
              // reached through a URMRuleItem reference.
              return "AM.URMRuleItemPolicy";
            }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
           get
           {
              return Eltator.AMSchema.Definition;
           }
        }
        #region AomXmlObject Policy Implementation
        public const string PolicySchemaName = "Policy";
        [AomXmlObject ()]
        [Browsable(false)]
        public URMPolicyReference Policy 
        {
            // The first read manufactures a URMPolicyReference, stores it under Policy and
            // subscribes to it; later reads return that instance.
            get
            {
                object value;
                if (m_objects.TryGetValue(PolicySchemaName, out value))
                {
                    return (URMPolicyReference) value;
                }
                URMPolicyReference ret;
                ret = URMPolicyReference.ManufactureInstance();
                if (ret != null)
                {
                    m_objects[PolicySchemaName] = ret;
                    SubscribeToChildObject(PolicySchemaName, ret);
                }
                return ret;
            }
            set
            {
                // An object already owned by another parent is rejected before any notification is
                // raised; null clears the slot.
                if ((value != null) && (value.IsOwned))
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool isDefaultOldValue = false;
                m_objects.TryGetValue(PolicySchemaName, out oldValue);
                isDefaultOldValue = IsObjectNull(PolicySchemaName);
                PropertyArgs eventArgs = new PropertyArgs(this, PolicySchemaName, true, value, oldValue, isDefaultOldValue);
                OnChanging(this, eventArgs);
                // The previous child is unsubscribed before the new one is stored and subscribed.
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(PolicySchemaName);
                }
                m_objects[PolicySchemaName] = value;
                if (value == null)
                {
                  // Removing the key for null means the next read of Policy creates a fresh
                  // URMPolicyReference rather than returning null.
                  m_objects.Remove(PolicySchemaName) ;
                }
                if (value != null)
                {
                    SubscribeToChildObject(PolicySchemaName, value);
                }
                Manager localTransactionManager = TransactionManager;
                try
                {
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.BeginTransaction();
                    }
                    eventArgs.Type = ValroTro.Aom.Events.Action.add;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(PolicySchemaName);
                    if (localTransactionManager != null)
                    {
                        localTransactionManager.Commit();
                    }
                }
                catch(Exception exception)
                {
                     // A business-rule violation leads to Undo and any other exception to
                     // Rollback, each only when a manager exists, and the exception is rethrown.
                     if (exception is AomBusinessRuleViolationException)
                     {
                        if (localTransactionManager != null) 
                        {
                        localTransactionManager.Undo();
                        }
                     }
                     else if (localTransactionManager != null)
                     {
                        localTransactionManager.Rollback();
                     }
                     throw exception;
                }
            }
        }  
        #endregion #region AomXmlObject Policy Implementation


        /// <summary>
        /// Returns the serialized Xml, including the inherited attributes and both child objects as
        /// the serializer writes them.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
    }
}
