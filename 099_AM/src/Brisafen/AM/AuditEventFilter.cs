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
    /// Configuration element holding one file's audit event filter. Its File attribute doubles as
    /// the key in AuditEventFilterDictionary, so renaming it changes how the dictionary finds it.
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.AuditEventFilter")]
    public class AuditEventFilter : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>
        /// For SubClassAssembly and SubClassName to take effect, they must be set before either
        /// Field or Collection objects are created. Note that Fields are created at the first access
        /// which should normally be during instantiation of the collection.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Read on every ManufactureInstance call. Setting only one of the pair, or an empty name,
        /// leaves the plain class in use.
        /// </summary>
        public static string SubClassName;

        #region Aom Schema Definitions

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Must match the AomXmlClass name and the prefix of the static schema attribute keys,
            // "AM.AuditEventFilter.File" for example, or default lookups fail.
            get { return "AM.AuditEventFilter"; }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        #endregion

        #region ManufactureInstance and Private Methods

        /// <summary>
        /// Uses Aom.ManufactureInstance to create an instance of class AuditEventFilter and assign its SchemaDefinition member
        /// This should always be the way AuditEventFilter instances are created, never use the operator new.
        /// </summary>
        /// <returns>A new instance of class derived from AomObjectBase</returns>
        public static new AuditEventFilter ManufactureInstance()
        {
            AuditEventFilter instance = null;

            // A custom subclass is used only when the assembly is set and the name is non-empty.
            // GetType returns null for an unknown name, so the InvokeMember call then throws
            // NullReferenceException rather than reaching the null check below.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Manufacture the custom class
                System.Type t = SubClassAssembly.GetType(SubClassName);
                // The target type must expose a public static ManufactureInstance taking no
                // arguments. If it returns something that is not an AuditEventFilter, the "as"
                // cast gives null and the check below throws.
                instance = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AuditEventFilter;
            }
            else
            {
                instance = new AuditEventFilter();
            }

            if (instance == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class AuditEventFilter");
            }

            // Reset runs on every new instance, whichever branch created it, so callers always
            // receive an object in its initial state.
            instance.Reset();
            return instance;
        }

        protected AuditEventFilter() // constructors should only be called by ManufactureInstance
        {
        }

        #endregion

        #region Attributes

        // File
        public const String FileSchemaName = "File";

        [AomXmlAttribute]
        public string File
        {
            get
            {
                object value;

                // A value stored in m_attributes always wins. The schema default is only a
                // fallback for attributes never set.
                if (m_attributes.TryGetValue(FileSchemaName, out value))
                {
                    return Convert.ToString(value);
                }

                // Given we expect all attributes to be present in the static schema AND have a default value, default should not be null unless this class has been tampered with.
                AomAttribute attr;
                // The lookup key is the class name, a dot and the attribute name. Changing
                // FileSchemaName without changing the schema makes this getter throw.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter" + "." + FileSchemaName, out attr))
                {
                    return Convert.ToString(attr.Default);
                }
                throw new ApplicationException("ERROR: The attribute '" + "AM.AuditEventFilter" + "." + FileSchemaName + "' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                object oldValue;
                bool isDefaulted = false;
                // When nothing is stored yet, the schema default becomes the old value and
                // isDefaulted is set, so listeners can tell a first assignment from a real change.
                if (!m_attributes.TryGetValue(FileSchemaName, out oldValue))
                {
                    // Given we expect all attributes to be present in the static schema AND have a default value, default should not be null unless this class has been tampered with.
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter" + "." + FileSchemaName, out attr))
                    {
                        oldValue = Convert.ToString(attr.Default);
                        isDefaulted = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, AuditEventFilter.FileSchemaName, true, value, oldValue, isDefaulted);

                // Raise an event to allow hooking to prepare for a change to the aom 
                OnChanging(this, args);
        
                // Make the actual change
                m_attributes[AuditEventFilter.FileSchemaName] = value;

                // Raise an event to allow hooking to know this property did change 
                ValroTro.Aom.Transactions.Manager transManager = TransactionManager;
                try
                {
                    if (transManager != null)
                    {
                        // The transaction wraps only the Changed notifications. A throw from
                        // OnChanging leaves the stored value untouched and opens no transaction.
                        transManager.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("File");

                    if (transManager != null)
                    {
                        transManager.Commit();
                    }
                }
                catch (Exception e)
                { // if AomBusinessRuleViolationException rollback nested, else rollback all
                        // A business rule violation undoes only the nested transaction. Any other
                        // exception rolls back everything. Either way the exception is rethrown,
                        // and with no manager the stored value stays changed.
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

        // Events
        public const String EventsSchemaName = "Events";

        [AomXmlAttribute]
        public string Events
        {
            get
            {
                object value;

                // Same lookup order as File: the stored value first, then the schema default,
                // otherwise an exception.
                if (m_attributes.TryGetValue(EventsSchemaName, out value))
                {
                    return Convert.ToString(value);
                }

                // Given we expect all attributes to be present in the static schema AND have a default value, default should not be null unless this class has been tampered with.
                AomAttribute attr;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter" + "." + EventsSchemaName, out attr))
                {
                    return Convert.ToString(attr.Default);
                }
                throw new ApplicationException("ERROR: The attribute '" + "AM.AuditEventFilter" + "." + EventsSchemaName + "' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                object oldValue;
                bool isDefaulted = false;
                // When no value is stored, the old value is the schema default converted to string
                // and the change is flagged as defaulted.
                if (!m_attributes.TryGetValue(EventsSchemaName, out oldValue))
                {
                    // Given we expect all attributes to be present in the static schema AND have a default value, default should not be null unless this class has been tampered with.
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter" + "." + EventsSchemaName, out attr))
                    {
                        oldValue = Convert.ToString(attr.Default);
                        isDefaulted = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, AuditEventFilter.EventsSchemaName, true, value, oldValue, isDefaulted);

                // Raise an event to allow hooking to prepare for a change to the aom 
                OnChanging(this, args);
        
                // Make the actual change
                m_attributes[AuditEventFilter.EventsSchemaName] = value;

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
                    OnPropertyChanged("Events");

                    if (transManager != null)
                    {
                        transManager.Commit();
                    }
                }
                catch (Exception e)
                { // if AomBusinessRuleViolationException rollback nested, else rollback all
                        // Undo for a rule violation, Rollback for anything else, then rethrow so
                        // the setter never fails silently.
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
            // The string form is the object's Xml, so anything that logs or compares ToString
            // output depends on serialization.
            return this.Xml;
        }

        public static string AomStaticSchemaClassName = "AM.AuditEventFilter";
    }
#pragma warning restore IDE1006 // Naming Styles
}
