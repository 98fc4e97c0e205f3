/*
 * Defines a rule object whose five scalar values (one string and four booleans) are kept in the
 * inherited m_attributes store by schema name, and whose Application child is kept in m_objects.
 * Each getter reads the stored value, falls back to the default recorded for
 * "AM.URMRuleItem.<name>" in AMSchema.Definition.Static, and throws if neither exists. Each setter
 * raises OnChanging and stores the value. It then raises OnChanged and OnPropertyChanged inside a
 * transaction of the object's TransactionManager when there is one, undoing or rolling back on
 * failure. Instances come from ManufactureInstance, which can hand creation to a subclass named at
 * run time and calls Reset before returning.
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
    /// Represents a User Rights rule - the application it matches and the actions to take.
    /// </summary>
    /// <aomsummary>Represents a User Rights rule - the application it matches and the actions to take.</aomsummary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.URMRuleItem")]
    public class URMRuleItem : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>
        /// Together with SubClassName, this makes ManufactureInstance build a subclass instead.
        /// When both are set and the name is non-empty, the type is looked up in this assembly and
        /// its own static ManufactureInstance is invoked.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Full type name looked up in SubClassAssembly; a null or empty value keeps creation on
        /// this class.
        /// </summary>
        public static System.String SubClassName;
        /// <summary>
        /// Same name that AomSchemaClassName returns, readable without an instance.
        /// </summary>
        public static System.String AomStaticSchemaClassName = "AM.URMRuleItem";


        /// <summary>
        /// Represents the AOM object model class name this object belongs to.
        /// </summary>
        /// <aomsummary>Represents the AOM object model class name this object belongs to.</aomsummary>
        [Category("Aom Schema Definition")]
        public override System.String AomSchemaClassName
        {
            get
            {
                return "AM.URMRuleItem";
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
                // Shared schema object; the getters and setters below consult its
                // Static.Attributes table for defaults.
                return AMSchema.Definition;
            }
        }

#region Properties

        /// <summary>
        /// Key of this value in m_attributes. Prefixed with "AM.URMRuleItem." it also forms the
        /// static schema key, for example "AM.URMRuleItem.KeyPath".
        /// </summary>
        public const string KeyPathSchemaName = "KeyPath";

        /// <summary>
        /// Gets and sets the value of the KeyPath property.
        /// </summary>
        /// <aomsummary>Represents the KeyPath attribute of type STRING.</aomsummary>
        [AomXmlAttribute]
        public System.String KeyPath
        {
            get
            {
                object o;

                // A value stored on this instance takes precedence; the schema default is only
                // read when nothing has been stored under this key.
                if (m_attributes.TryGetValue(KeyPathSchemaName, out o))
                {
                    return Convert.ToString(o);
                }

                ValroTro.Aom.Schema.Structures.AomAttribute attr;

                // Unset attribute: the schema default is converted to string and returned without
                // being stored, so an untouched rule keeps reading the schema default.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem." + KeyPathSchemaName, out attr))
                {
                    return Convert.ToString(attr.Default);
                }

                // Reached only when the key is in neither the instance store nor the static
                // schema.
                throw new System.ApplicationException(@"ERROR: The attribute 'AM.URMRuleItem.KeyPath' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {

                object old_value;
                bool isDefault = false;

                // Works out the previous value for the event: the stored value if there is one,
                // otherwise the schema default, with isDefault set so handlers can tell the old
                // value was never stored. If the schema has no entry either, old_value stays null
                // and isDefault false, and the set still goes ahead.
                if (!m_attributes.TryGetValue(KeyPathSchemaName, out old_value))
                {
                ValroTro.Aom.Schema.Structures.AomAttribute attr;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem." + KeyPathSchemaName, out attr))
                    {
                        old_value = Convert.ToString(attr.Default);
                        isDefault = true;
                    }
                }

                // One eventArgs object serves both the changing and the changed notification; its
                // Type is set to Action.Set only before OnChanged.
                PropertyArgs eventArgs = new PropertyArgs(this, KeyPathSchemaName, true, value, old_value, isDefault);

                // Raised before the store: if a handler throws here, m_attributes is left
                // untouched and no transaction is started.
                OnChanging(this, eventArgs);

                // The value is stored before any transaction begins, so it is already visible when
                // OnChanged handlers run.
                m_attributes[KeyPathSchemaName] = value;

                // With a null manager the notifications below still run, but without any Begin,
                // Commit, Undo or Rollback calls.
                ValroTro.Aom.Transactions.Manager m = TransactionManager;

                try
                {
                    if (m != null) m.BeginTransaction();

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    // Change notifications run inside the transaction, so an exception from a
                    // handler reaches the catch below before Commit.
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(KeyPathSchemaName);

                    if (m != null) m.Commit();
                }
                catch(System.Exception ex)
                {
                    // A business rule violation asks the manager to Undo; any other failure asks
                    // it to Rollback. Either way the exception is passed on to the caller.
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

        /// <summary>
        /// Boolean counterpart of KeyPath, with the same storage, default lookup and notification
        /// sequence, and values converted by Convert.ToBoolean.
        /// </summary>
        public const string ApplyToOpenSaveSchemaName = "ApplyToOpenSave";

        /// <summary>
        /// Gets and sets the value of the ApplyToOpenSave property.
        /// </summary>
        /// <aomsummary>Represents the ApplyToOpenSave attribute of type BOOLEAN.</aomsummary>
        [AomXmlAttribute]
        public System.Boolean ApplyToOpenSave
        {
            get
            {
                object o;

                if (m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out o))
                {
                    // A stored bool comes back as is; a stored null would read as false.
                    return Convert.ToBoolean(o);
                }

                ValroTro.Aom.Schema.Structures.AomAttribute attr;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem." + ApplyToOpenSaveSchemaName, out attr))
                {
                    return Convert.ToBoolean(attr.Default);
                }

                throw new System.ApplicationException(@"ERROR: The attribute 'AM.URMRuleItem.ApplyToOpenSave' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {

                object old_value;
                bool isDefault = false;

                // Old value for the event; when nothing is stored, the schema default is converted
                // to bool first, so handlers see the same type as a stored value.
                if (!m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out old_value))
                {
                ValroTro.Aom.Schema.Structures.AomAttribute attr;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem." + ApplyToOpenSaveSchemaName, out attr))
                    {
                        old_value = Convert.ToBoolean(attr.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, ApplyToOpenSaveSchemaName, true, value, old_value, isDefault);

                OnChanging(this, eventArgs);

                m_attributes[ApplyToOpenSaveSchemaName] = value;

                ValroTro.Aom.Transactions.Manager m = TransactionManager;

                try
                {
                    if (m != null) m.BeginTransaction();

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(ApplyToOpenSaveSchemaName);

                    if (m != null) m.Commit();
                }
                catch(System.Exception ex)
                {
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

        /// <summary>
        /// Same pattern as ApplyToOpenSave, under the key "ApplyToChildProcesses".
        /// </summary>
        public const string ApplyToChildProcessesSchemaName = "ApplyToChildProcesses";

        /// <summary>
        /// Gets and sets the value of the ApplyToChildProcesses property.
        /// </summary>
        /// <aomsummary>Represents the ApplyToChildProcesses attribute of type BOOLEAN.</aomsummary>
        [AomXmlAttribute]
        public System.Boolean ApplyToChildProcesses
        {
            get
            {
                object o;

                if (m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out o))
                {
                    return Convert.ToBoolean(o);
                }

                ValroTro.Aom.Schema.Structures.AomAttribute attr;

                // Default looked up as "AM.URMRuleItem.ApplyToChildProcesses".
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem." + ApplyToChildProcessesSchemaName, out attr))
                {
                    return Convert.ToBoolean(attr.Default);
                }

                throw new System.ApplicationException(@"ERROR: The attribute 'AM.URMRuleItem.ApplyToChildProcesses' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {

                object old_value;
                bool isDefault = false;

                if (!m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out old_value))
                {
                ValroTro.Aom.Schema.Structures.AomAttribute attr;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem." + ApplyToChildProcessesSchemaName, out attr))
                    {
                        old_value = Convert.ToBoolean(attr.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, ApplyToChildProcessesSchemaName, true, value, old_value, isDefault);

                OnChanging(this, eventArgs);

                m_attributes[ApplyToChildProcessesSchemaName] = value;

                ValroTro.Aom.Transactions.Manager m = TransactionManager;

                try
                {
                    if (m != null) m.BeginTransaction();

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(ApplyToChildProcessesSchemaName);

                    if (m != null) m.Commit();
                }
                catch(System.Exception ex)
                {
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

        /// <summary>
        /// Same pattern under the key "ChangeOwnershipToAdmin"; its static schema key is
        /// "AM.URMRuleItem.ChangeOwnershipToAdmin".
        /// </summary>
        public const string ChangeOwnershipToAdminSchemaName = "ChangeOwnershipToAdmin";

        /// <summary>
        /// Gets and sets the value of the ChangeOwnershipToAdmin property.
        /// </summary>
        /// <aomsummary>Represents the ChangeOwnershipToAdmin attribute of type BOOLEAN.</aomsummary>
        [AomXmlAttribute]
        public System.Boolean ChangeOwnershipToAdmin
        {
            get
            {
                object o;

                if (m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out o))
                {
                    return Convert.ToBoolean(o);
                }

                ValroTro.Aom.Schema.Structures.AomAttribute attr;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem." + ChangeOwnershipToAdminSchemaName, out attr))
                {
                    return Convert.ToBoolean(attr.Default);
                }

                throw new System.ApplicationException(@"ERROR: The attribute 'AM.URMRuleItem.ChangeOwnershipToAdmin' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {

                object old_value;
                bool isDefault = false;

                if (!m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out old_value))
                {
                ValroTro.Aom.Schema.Structures.AomAttribute attr;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem." + ChangeOwnershipToAdminSchemaName, out attr))
                    {
                        old_value = Convert.ToBoolean(attr.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, ChangeOwnershipToAdminSchemaName, true, value, old_value, isDefault);

                OnChanging(this, eventArgs);

                // Stored before the transaction starts, as in the other scalar setters.
                m_attributes[ChangeOwnershipToAdminSchemaName] = value;

                ValroTro.Aom.Transactions.Manager m = TransactionManager;

                try
                {
                    if (m != null) m.BeginTransaction();

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(ChangeOwnershipToAdminSchemaName);

                    if (m != null) m.Commit();
                }
                catch(System.Exception ex)
                {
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

        /// <summary>
        /// Last of the five scalar values, stored under "MakeAccessible".
        /// </summary>
        public const string MakeAccessibleSchemaName = "MakeAccessible";

        /// <summary>
        /// Gets and sets the value of the MakeAccessible property.
        /// </summary>
        /// <aomsummary>Represents the MakeAccessible attribute of type BOOLEAN.</aomsummary>
        [AomXmlAttribute]
        public System.Boolean MakeAccessible
        {
            get
            {
                object o;

                if (m_attributes.TryGetValue(MakeAccessibleSchemaName, out o))
                {
                    return Convert.ToBoolean(o);
                }

                ValroTro.Aom.Schema.Structures.AomAttribute attr;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem." + MakeAccessibleSchemaName, out attr))
                {
                    return Convert.ToBoolean(attr.Default);
                }

                throw new System.ApplicationException(@"ERROR: The attribute 'AM.URMRuleItem.MakeAccessible' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {

                object old_value;
                bool isDefault = false;

                if (!m_attributes.TryGetValue(MakeAccessibleSchemaName, out old_value))
                {
                ValroTro.Aom.Schema.Structures.AomAttribute attr;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem." + MakeAccessibleSchemaName, out attr))
                    {
                        old_value = Convert.ToBoolean(attr.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, MakeAccessibleSchemaName, true, value, old_value, isDefault);

                OnChanging(this, eventArgs);

                // Overwrites any earlier value for this key; assigning the same value again still
                // raises both events.
                m_attributes[MakeAccessibleSchemaName] = value;

                ValroTro.Aom.Transactions.Manager m = TransactionManager;

                try
                {
                    if (m != null) m.BeginTransaction();

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(MakeAccessibleSchemaName);

                    if (m != null) m.Commit();
                }
                catch(System.Exception ex)
                {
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

        /// <summary>
        /// Key of the Application child in m_objects, which is kept apart from the scalar values in
        /// m_attributes.
        /// </summary>
        public const string ApplicationSchemaName = "Application";

        /// <summary>
        /// Gets and sets the value of the Application property.
        /// </summary>
        /// <aomsummary>Represents the Application child object.</aomsummary>
        [AomXmlObject]
        [Browsable(false)]
        public RuleItem Application
        {
            get
            {
                object o;

                // Returns the child already held, so repeated reads give the same RuleItem.
                if (m_objects.TryGetValue(ApplicationSchemaName, out o)) return (RuleItem)o;

                // No child yet: a new RuleItem is made, stored and subscribed to, so merely
                // reading the property adds the child. This path raises no OnChanging or OnChanged
                // events and opens no transaction.
                RuleItem child = RuleItem.ManufactureInstance();

                if (child != null)
                {
                    m_objects[ApplicationSchemaName] = child;
                    // Registers the child under the same name that UnsubscribeFromChildObject
                    // later uses to release it.
                    SubscribeToChildObject(ApplicationSchemaName, child);
                }

                return child;
            }

            set
            {
                // A RuleItem already owned by another object is refused before any event is
                // raised; null is allowed and clears the child.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object old_value;
                bool isDefault = false;

                // old_value stays null when no child has been stored.
                m_objects.TryGetValue(ApplicationSchemaName, out old_value);

                // For a child, the default flag comes from IsObjectNull rather than from the
                // schema table used by the scalar setters.
                isDefault = IsObjectNull(ApplicationSchemaName);

                PropertyArgs eventArgs = new PropertyArgs(this, ApplicationSchemaName, true, value, old_value, isDefault);

                OnChanging(this, eventArgs);

                // The old child is unsubscribed only after OnChanging has run without throwing.
                if (old_value != null)
                {
                    UnsubscribeFromChildObject(ApplicationSchemaName);
                }

                // Assigning null and then removing the key leaves no entry, so the next read of
                // Application manufactures a fresh RuleItem instead of returning null.
                m_objects[ApplicationSchemaName] = value;

                if (value == null)
                {
                    m_objects.Remove(ApplicationSchemaName);
                }

                if (value != null)
                {
                    // Only a non-null child is subscribed, matching the lazy path in the getter.
                    SubscribeToChildObject(ApplicationSchemaName, value);
                }

                // Same transaction and notification sequence as the scalar setters.
                ValroTro.Aom.Transactions.Manager m = TransactionManager;

                try
                {
                    if (m != null) m.BeginTransaction();

                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, eventArgs);

                    OnPropertyChanged(ApplicationSchemaName);

                    if (m != null) m.Commit();
                }
                catch(System.Exception ex)
                {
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
        /// Protected so that callers go through ManufactureInstance, which also runs Reset;
        /// subclasses can still call it.
        /// </summary>
        protected URMRuleItem()
        {
        }

#endregion

#region Manufacturing methods


        /// <summary>
        /// Manufactures an instance of the AM.URMRuleItem class.
        /// </summary>
        /// <returns>Initialised instance of AM.URMRuleItem</returns>
        /// <aomsummary>Manufactures an instance of the AM.URMRuleItem class.</aomsummary>
        public static URMRuleItem ManufactureInstance()
        {
            URMRuleItem aom_instance = null;

            // Example: with SubClassAssembly set and SubClassName "X.Y", the type X.Y is found and
            // its parameterless static ManufactureInstance is invoked. If either field is unset or
            // the name is empty, a plain URMRuleItem is built.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type aom_type = SubClassAssembly.GetType(SubClassName);
                // InvokeMember with a null target and no arguments calls a static method; the as
                // cast turns any result that is not a URMRuleItem into null.
                aom_instance = aom_type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMRuleItem;
            }
            else
            {
                aom_instance = new URMRuleItem();
            }
            // Catches a null from the reflected call or a result of the wrong type.
            if (aom_instance == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMRuleItem");
            // Reset runs on every instance returned, including one made by a subclass's own
            // ManufactureInstance.
            aom_instance.Reset();

            return aom_instance;
        }

#endregion

#region Standard methods


        public override string ToString()
        {
            // The text form of the rule is its Xml serialization.
            return Xml;
        }

#endregion
    }
}
