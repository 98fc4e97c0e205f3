namespace Brisafen.AM
{
#pragma warning disable IDE1006 // Naming Styles
    using System;
    using System.ComponentModel;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Transactions;

    /// <summary>
    /// Root setting for audit event filtering: an on/off flag and a lazily created dictionary of
    /// per-file filters.
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.AuditEventFiltering")]
    public class AuditEventFiltering : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>
        /// For SubClassAssembly and SubClassName to take effect, they must be set before either
        /// Field or Collection objects are created. Note that Fields are created at the first access
        /// which should normally be during instantiation of the collection.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;

        #region Aom Schema Definitions

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "AM.AuditEventFiltering"; }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        #endregion

        #region ManufactureInstance and Private Methods

        /// <summary>
        /// Uses Aom.ManufactureInstance to create an instance of class AuditEventFiltering and assign its SchemaDefinition member
        /// This should always be the way AuditEventFiltering instances are created, never use the operator new.
        /// </summary>
        /// <returns>A new instance of class derived from AomObjectBase</returns>
        public static new AuditEventFiltering ManufactureInstance()
        {
            AuditEventFiltering instance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Manufacture the custom class
                System.Type t = SubClassAssembly.GetType(SubClassName);
                // The subclass factory must be a public static ManufactureInstance taking no
                // arguments that returns an AuditEventFiltering, or the null check below throws.
                instance = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AuditEventFiltering;
            }
            else
            {
                instance = new AuditEventFiltering();
            }

            if (instance == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class AuditEventFiltering");
            }

            instance.Reset();
            return instance;
        }

        protected AuditEventFiltering() // constructors should only be called by ManufactureInstance
        {
        }

        #endregion

        #region Attributes

        // Enabled
        public const String EnabledSchemaName = "Enabled";

        [AomXmlAttribute]
        public bool Enabled
        {
            get
            {
                object value;

                // A stored value wins. Otherwise the schema default is converted with
                // Convert.ToBoolean.
                if (m_attributes.TryGetValue(EnabledSchemaName, out value))
                {
                    return Convert.ToBoolean(value);
                }

                // Given we expect all attributes to be present in the static schema AND have a default value, default should not be null unless this class has been tampered with.
                AomAttribute attr;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFiltering" + "." + EnabledSchemaName, out attr))
                {
                    return Convert.ToBoolean(attr.Default);
                }
                throw new ApplicationException("ERROR: The attribute '" + "AM.AuditEventFiltering" + "." + EnabledSchemaName + "' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                object oldValue;
                bool isDefaulted = false;
                // If the flag was never set, the schema default becomes the old value and
                // isDefaulted is true in the event args.
                if (!m_attributes.TryGetValue(EnabledSchemaName, out oldValue))
                {
                    // Given we expect all attributes to be present in the static schema AND have a default value, default should not be null unless this class has been tampered with.
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFiltering" + "." + EnabledSchemaName, out attr))
                    {
                        oldValue = Convert.ToBoolean(attr.Default);
                        isDefaulted = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, AuditEventFiltering.EnabledSchemaName, true, value, oldValue, isDefaulted);

                // Raise an event to allow hooking to prepare for a change to the aom 
                OnChanging(this, args);
        
                // Make the actual change
                m_attributes[AuditEventFiltering.EnabledSchemaName] = value;

                // Raise an event to allow hooking to know this property did change 
                ValroTro.Aom.Transactions.Manager transManager = TransactionManager;
                try
                {
                    if (transManager != null)
                    {
                        transManager.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("Enabled");

                    if (transManager != null)
                    {
                        transManager.Commit();
                    }
                }
                catch (Exception e)
                { // if AomBusinessRuleViolationException rollback nested, else rollback all
                        // A rule violation undoes only the nested transaction. Other exceptions
                        // roll back all of it. The exception always propagates.
                        if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                        {
                            if ( transManager != null ) transManager.Undo();
                        }
                        else
                        {
                            if ( transManager != null ) transManager.Rollback();
                        }
                    throw;
                }
            }
        }

        #endregion

        #region Child Objects

        // Files
        public const String FilesSchemaName = "Files";

        [AomXmlObject]
        [Browsable(false)]
        public AuditEventFilterDictionary Files
        {
            get
            {
                object value;

                // The first read creates and stores an empty dictionary and subscribes to it. This
                // happens without change events or a transaction, so merely reading Files alters
                // m_objects.
                if (m_objects.TryGetValue(FilesSchemaName, out value))
                {
                    return (AuditEventFilterDictionary)(value);
                }

                AuditEventFilterDictionary obj = AuditEventFilterDictionary.ManufactureInstance();

                if (obj != null)
                {
                    m_objects[FilesSchemaName] = obj;
                    this.SubscribeToChildObject(FilesSchemaName, obj);
                }
                return obj;
            }

            set
            {
                // A dictionary may have only one owner. Assigning one that already belongs to
                // another object throws before any event is raised.
                if (value != null && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }

                object oldValue;
                bool isDefaulted = false;
                m_objects.TryGetValue(AuditEventFiltering.FilesSchemaName, out oldValue);
                // isDefaulted reflects whether the slot was empty before this assignment.
                isDefaulted = IsObjectNull(AuditEventFiltering.FilesSchemaName);
                PropertyArgs args = new PropertyArgs(this, AuditEventFiltering.FilesSchemaName, true, value, oldValue, isDefaulted);

                // Raise an event to allow hooking to prepare for a change to the aom 
                OnChanging(this, args);

                // The old child is unsubscribed before it is replaced, so its events stop bubbling
                // through this object.
                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AuditEventFiltering.FilesSchemaName);
                }
    
                // Make the actual change
                m_objects[AuditEventFiltering.FilesSchemaName] = value;

                // Assigning null removes the entry entirely, so the next read of Files
                // manufactures a fresh empty dictionary instead of returning null.
                if (value == null)
                {
                    m_objects.Remove(AuditEventFiltering.FilesSchemaName);
                }

                if (value != null)
                {
                    // The new child is subscribed before Changed is raised, so handlers see an
                    // already wired dictionary.
                    this.SubscribeToChildObject(AuditEventFiltering.FilesSchemaName, value);
                }

                ValroTro.Aom.Transactions.Manager transManager = TransactionManager;
                try
                {
                    if (transManager != null)
                    {
                        transManager.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("Files");

                    if (transManager != null)
                    {
                        transManager.Commit();
                    }
                }
                catch (Exception e)
                { // if AomBusinessRuleViolationException rollback nested, else rollback all
                        // Undo on a rule violation, Rollback otherwise, then rethrow. The swap
                        // above happened outside the transaction, so only these calls revert it.
                        if (e is ValroTro.Aom.AomBusinessRuleViolationException) 
                        {
                            if ( transManager != null ) transManager.Undo();
                        }
                        else
                        {
                            if ( transManager != null ) transManager.Rollback();
                        }
                    throw;
                }
            }
        }

        #endregion

        public override string ToString()
        {
            return this.Xml;
        }

        public static string AomStaticSchemaClassName = "AM.AuditEventFiltering";
    }
#pragma warning restore IDE1006 // Naming Styles
}
