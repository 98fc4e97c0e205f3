/*
 * Extends the rule object with a Policy child, a URMPolicyReference kept in m_objects under
 * "Policy", while inheriting KeyPath, the four flags and Application from URMRuleItem. The Policy
 * getter creates and subscribes a reference on first read. The setter refuses an already-owned
 * reference, swaps subscriptions, and raises OnChanged and OnPropertyChanged inside a transaction
 * as the base setters do. Its own ManufactureInstance and subclass fields hide those of the base,
 * so creation can be redirected separately.
 */
namespace Bravitor.AM
{
    using System;
    using System.Reflection;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Serialization.Attributes;

    /// <summary>
    /// Represents a User Rights rule that also holds a policy reference.
    /// </summary>
    /// <aomsummary>Represents a User Rights rule that also holds a policy reference.</aomsummary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.URMRuleItemPolicy")]
    public class URMRuleItemPolicy : AM.URMRuleItem
    {
        /// <summary>
        /// Declared new, so this field is separate from URMRuleItem.SubClassAssembly; setting one
        /// does not redirect the other class's ManufactureInstance.
        /// </summary>
        public static new System.Reflection.Assembly SubClassAssembly;
        public static new System.String SubClassName;
        public static new System.String AomStaticSchemaClassName = "AM.URMRuleItemPolicy";


        /// <summary>
        /// Represents the AOM object model class name this object belongs to.
        /// </summary>
        /// <aomsummary>Represents the AOM object model class name this object belongs to.</aomsummary>
        [Category("Aom Schema Definition")]
        public override System.String AomSchemaClassName
        {
            get
            {
                // Overrides the base name, so this object reports "AM.URMRuleItemPolicy", while
                // the inherited getters still look up defaults under "AM.URMRuleItem." keys.
                return "AM.URMRuleItemPolicy";
            }
        }

        /// <summary>
        /// Represents the Aom schema definition.
        /// </summary>
        /// <aomsummary>Represents the Aom schema definition.</aomsummary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

#region Properties

        public const string PolicySchemaName = "Policy";

        /// <summary>
        /// Gets and sets the value of the Policy child object.
        /// </summary>
        /// <aomsummary>Represents the Policy child object.</aomsummary>
        [AomXmlObject]
        [Browsable(false)]
        public URMPolicyReference Policy
        {
            get
            {
                object o;

                // A first read with no Policy stored manufactures one, so reading adds a child as
                // a side effect, with no change events and no transaction.
                if (m_objects.TryGetValue(PolicySchemaName, out o)) return (URMPolicyReference)o;

                URMPolicyReference child = URMPolicyReference.ManufactureInstance();

                if (child != null)
                {
                    m_objects[PolicySchemaName] = child;
                    SubscribeToChildObject(PolicySchemaName, child);
                }

                return child;
            }

            set
            {
                // An owned reference is refused before any event is raised; null clears the child,
                // and the next read then creates a new one.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object old_value;
                bool isDefault = false;

                m_objects.TryGetValue(PolicySchemaName, out old_value);

                isDefault = IsObjectNull(PolicySchemaName);

                PropertyArgs eventArgs = new PropertyArgs(this, PolicySchemaName, true, value, old_value, isDefault);

                OnChanging(this, eventArgs);

                if (old_value != null)
                {
                    UnsubscribeFromChildObject(PolicySchemaName);
                }

                // Null is stored and then removed, so no entry with a null value is left behind.
                m_objects[PolicySchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(PolicySchemaName);
                }

                if (value != null)
                {
                    SubscribeToChildObject(PolicySchemaName, value);
                }

                ValroTro.Aom.Transactions.Manager m = TransactionManager;

                try
                {
                    if (m != null) m.BeginTransaction();

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(PolicySchemaName);

                    if (m != null) m.Commit();
                }
                catch(System.Exception ex)
                {
                    // Business rule violations are undone and other failures rolled back; the
                    // exception is passed on in both cases.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (m != null) m.Undo();
                    }
                    else
                    {
                        if (m != null) m.Rollback();
                    }
                    throw ex;
                }
            }
        }

#endregion

#region Constructors

        /// <summary>
        /// Protected, so instances come from ManufactureInstance and pass through Reset.
        /// </summary>
        protected URMRuleItemPolicy()
        {
        }

#endregion

#region Manufacturing methods


        /// <summary>
        /// Manufactures an instance of the AM.URMRuleItemPolicy class.
        /// </summary>
        /// <returns>Initialised instance of AM.URMRuleItemPolicy</returns>
        /// <aomsummary>Manufactures an instance of the AM.URMRuleItemPolicy class.</aomsummary>
        public static new URMRuleItemPolicy ManufactureInstance()
        {
            // Hides the base factory: URMRuleItem.ManufactureInstance still returns a plain
            // URMRuleItem unless the base class's own subclass fields point here.
            URMRuleItemPolicy aom_instance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type aom_type = SubClassAssembly.GetType(SubClassName);
                aom_instance = aom_type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMRuleItemPolicy;
            }
            else
            {
                aom_instance = new URMRuleItemPolicy();
            }
            if (aom_instance == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemPolicy");
            // Reset is applied to the instance whichever path created it.
            aom_instance.Reset();

            return aom_instance;
        }

#endregion

#region Standard methods


        public override string ToString()
        {
            return Xml;
        }

#endregion
    }
}
