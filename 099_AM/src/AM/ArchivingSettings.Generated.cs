namespace AM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.DirectoryServices.AccountManagement;
    using System.Linq;
	using System.Xml;
    using System.Xml.Serialization;

    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Transactions;

    using Action = ValroTro.Aom.Events.Action;

	/// <summary>
	/// Instances are serialisable. Attributes are kept in m_attributes and child objects in
	/// m_objects, keyed by the schema names below. An unset attribute reads as its schema default,
	/// and each setter raises OnChanging, stores the value, then raises OnChanged and
	/// PropertyChanged inside a transaction when a TransactionManager is present.
	/// </summary>
	[Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.ArchivingSettings")]
    public class ArchivingSettings : AomObject
    {
	    // This requires that a reference be set to the external assembly implementing the Subclass,
	    // and that the AOM Code Generator has been set to generate such support.
	    public static System.Reflection.Assembly SubClassAssembly;
	    /// <summary>
	    /// SubClassAssembly and SubClassName are static. They affect every later
	    /// ManufactureInstance call in the AppDomain and are read without locking.
	    /// </summary>
	    public static string SubClassName;

	    // Define the Schema Class name for the object represented by the instantiation of this class.
	    public static string AomStaticSchemaClassName = "AM.ArchivingSettings";
		
        // Define names of all Attributes and Associations
        public const string ArchivingEnabledSchemaName = @"ArchivingEnabled";
        /// <summary>
        /// These strings are the keys for m_attributes and m_objects and the names passed in
        /// PropertyArgs and PropertyChanged, so changing one breaks lookup of values already stored
        /// and any listener that filters on the name.
        /// </summary>
        public const string NoAdminOwnedFilesSchemaName = @"NoAdminOwnedFiles";
        public const string OverwriteExistingFilesSchemaName = @"OverwriteExistingFiles";
        public const string AnonymousEnabledSchemaName = @"AnonymousEnabled";
        public const string TotalLimitSchemaName = @"TotalLimit";
        public const string UserLimitSchemaName = @"UserLimit";
        public const string ArchiveLessThanEnabledSchemaName = @"ArchiveLessThanEnabled";
        public const string ArchiveLessThanAmountSchemaName = @"ArchiveLessThanAmount";
        public const string OverwriteOldestSchemaName = @"OverwriteOldest";
        public const string ArchiveFoldersSchemaName = @"ArchiveFolders";

        #region Manufacturing
        /// <summary>
        /// Protected, so instances come from ManufactureInstance, which also calls Reset. A
        /// subclass can still construct directly.
        /// </summary>
        protected ArchivingSettings() { }

        // If configured to support Subclasses, use the reflection technique to invoke the ManufactureInstance() method on the Subclass.
        public new static ArchivingSettings ManufactureInstance()
        {
            ArchivingSettings o = null;
    
            // The subclass path is used only when both an assembly and a non-empty class name are
            // set. Setting only one of them silently falls back to the base class.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Use Reflection to invoke static method ManufactureInstance in Subclass.
                System.Type _t = SubClassAssembly.GetType(SubClassName);
                // InvokeMember calls a static, parameterless ManufactureInstance on the named
                // type. If GetType cannot find SubClassName, _t is null and this line throws
                // NullReferenceException rather than falling back.
                o = _t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ArchivingSettings;
                
                // A result that is not an ArchivingSettings becomes null through "as" and leaves o
                // null. The check below then throws, despite the fall-through comment here.
                if (o == null)
                {
                    // Fall through and create an instance of the base class, rather than throw an error
                    ;
                }
            }
            else
            {
                // Create an instance of the class
                o = new ArchivingSettings(); 
            }
            // Reached with null only from the subclass path, because the else branch always
            // constructs an object.
            if (o == null) throw new AomApplicationException("ERROR: Failed to create an instance of class " + @"ArchivingSettings");

            // Initialise any references to native attributes or associations
            o.Reset();            

            // The instance is returned only after Reset has run, so callers never get an object
            // whose native attribute and association storage is uninitialised.
            return o;
        }

        #endregion

        #region AomObject Properties

    	[Category("Aom Schema Definition")]
        public override string AomSchemaClassName 
        {
            get
            {
                // This must match AomStaticSchemaClassName and the prefix used in the schema
                // default lookups.
                return @"AM.ArchivingSettings";
            }
        }

     	[Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                // All instances share the one static schema definition. The default-value lookups
                // in the getters and setters also read AMSchema.Definition.Static directly.
                return AMSchema.Definition;
            }
        }

        #endregion
	
        #region Attribute Methods
	
		// -- Attribute "ArchivingEnabled"
		//    XmlAttribute: True
		//    XmlElement: False

        /// <summary>
        /// Gets/sets the value of the Boolean attribute 'ArchivingEnabled' on an instantiation of class 'ArchivingSettings' in schema 'AMSchema'.
        /// </summary>
        /// <returns>The value of attribute 'ArchivingEnabled' as <code>Boolean</code>.</returns>
        [AomXmlAttribute()]
        public Boolean ArchivingEnabled
        {
            get
            {
                // Return the current value of the attribute. 
                object _v;
                // A stored value always wins over the schema default. Once any value is set,
                // including one equal to the default, later schema default changes no longer
                // affect this instance.
                if (m_attributes.TryGetValue(ArchivingEnabledSchemaName, out _v)) return Convert.ToBoolean(_v);

                // Attribute not yet initialised, so use the schema default value.
                AomAttribute _attrDef;
                // The default is looked up by the fully qualified name
                // "AM.ArchivingSettings.<attribute>", so renaming the class or the attribute must
                // keep this string in step with the static schema.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchivingEnabled", out _attrDef)) return Convert.ToBoolean(_attrDef.Default);

                // Attribute not found, which should not happen, but may occur if the static schema is 
                // incorrect or mismatched with the model.
                // Alert this condition and abort.
                throw new System.ApplicationException("ERROR: The attribute '" + @"AM.ArchivingSettings.ArchivingEnabled" + "' is not defined in the static schema " + @"AM.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Determine if the attribute value has been set,
                // if not then set the flag to true so that we can pass
                // the message that the old value was the default.
                object _oldValue; bool _setDefault = false;
                // If the attribute was never set, the schema default is reported as the old value
                // and _setDefault tells listeners that the previous value came from the default.
                // If the schema has no entry, _oldValue stays null and _setDefault stays false.
                if (!m_attributes.TryGetValue(ArchivingEnabledSchemaName, out _oldValue))
                {
                    // The value was not set, so default to that in the schema definition.
                    AomAttribute _attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchivingEnabled", out _attrDef))
                    {
                        _oldValue = Convert.ToBoolean(_attrDef.Default);
                        _setDefault = true;
                    }
                }

                // Alert the attempted change and abort if 'ArchivingEnabled' is marked as read-only in the schema definition.
                PropertyArgs _args = new PropertyArgs(this, ArchivingEnabledSchemaName, true, value, _oldValue, _setDefault);
                // OnChanging runs before anything is stored, so an exception from it aborts the
                // set with no change and no transaction started.
                OnChanging(this, _args);
                
                // Set the value of the attribute
                m_attributes[ArchivingEnabledSchemaName] = value;

                // Alert the change.
                ValroTro.Aom.Transactions.Manager _tm = TransactionManager;
                try
                {
                    // With no transaction manager the change is not transactional, and an
                    // exception from a handler only propagates, leaving the new value in place.
                    if (_tm != null) _tm.BeginTransaction();
                    
                    _args.Type = Action.Change;
                    OnChanged(this, _args);

                    // Capture Property changed events for binding
                    OnPropertyChanged(ArchivingEnabledSchemaName);
                    
                    // Commit runs only after both OnChanged and OnPropertyChanged succeed. An
                    // exception in a PropertyChanged subscriber therefore also triggers Rollback.
                    if (_tm != null) _tm.Commit();
                }
                catch (Exception ex)
                {
                    // A business-rule violation raised by a change handler is reverted with Undo,
                    // and any other exception with Rollback. Either way the new value has already
                    // been stored in m_attributes before the transaction starts, so the in-memory
                    // value stays changed unless Undo or Rollback restores it.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (_tm != null) _tm.Undo();
                    }
                    else if (_tm != null) _tm.Rollback();

                    // Rethrowing with "throw ex" resets the stack trace to this setter, so the
                    // trace shows this line rather than where the event handler failed.
                    throw ex;
                }
            }
        }
    	
		// -- Attribute "NoAdminOwnedFiles"
		//    XmlAttribute: True
		//    XmlElement: False

        /// <summary>
        /// Gets/sets the value of the Boolean attribute 'NoAdminOwnedFiles' on an instantiation of class 'ArchivingSettings' in schema 'AMSchema'.
        /// </summary>
        /// <returns>The value of attribute 'NoAdminOwnedFiles' as <code>Boolean</code>.</returns>
        [AomXmlAttribute()]
        public Boolean NoAdminOwnedFiles
        {
            get
            {
                // Return the current value of the attribute. 
                object _v;
                if (m_attributes.TryGetValue(NoAdminOwnedFilesSchemaName, out _v)) return Convert.ToBoolean(_v);

                // Attribute not yet initialised, so use the schema default value.
                AomAttribute _attrDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.NoAdminOwnedFiles", out _attrDef)) return Convert.ToBoolean(_attrDef.Default);

                // Attribute not found, which should not happen, but may occur if the static schema is 
                // incorrect or mismatched with the model.
                // Alert this condition and abort.
                throw new System.ApplicationException("ERROR: The attribute '" + @"AM.ArchivingSettings.NoAdminOwnedFiles" + "' is not defined in the static schema " + @"AM.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Determine if the attribute value has been set,
                // if not then set the flag to true so that we can pass
                // the message that the old value was the default.
                object _oldValue; bool _setDefault = false;
                if (!m_attributes.TryGetValue(NoAdminOwnedFilesSchemaName, out _oldValue))
                {
                    // The value was not set, so default to that in the schema definition.
                    AomAttribute _attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.NoAdminOwnedFiles", out _attrDef))
                    {
                        _oldValue = Convert.ToBoolean(_attrDef.Default);
                        _setDefault = true;
                    }
                }

                // Alert the attempted change and abort if 'NoAdminOwnedFiles' is marked as read-only in the schema definition.
                PropertyArgs _args = new PropertyArgs(this, NoAdminOwnedFilesSchemaName, true, value, _oldValue, _setDefault);
                OnChanging(this, _args);
                
                // Set the value of the attribute
                m_attributes[NoAdminOwnedFilesSchemaName] = value;

                // Alert the change.
                ValroTro.Aom.Transactions.Manager _tm = TransactionManager;
                try
                {
                    if (_tm != null) _tm.BeginTransaction();
                    
                    _args.Type = Action.Change;
                    OnChanged(this, _args);

                    // Capture Property changed events for binding
                    OnPropertyChanged(NoAdminOwnedFilesSchemaName);
                    
                    if (_tm != null) _tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (_tm != null) _tm.Undo();
                    }
                    else if (_tm != null) _tm.Rollback();

                    throw ex;
                }
            }
        }
    	
		// -- Attribute "OverwriteExistingFiles"
		//    XmlAttribute: True
		//    XmlElement: False

        /// <summary>
        /// Gets/sets the value of the Boolean attribute 'OverwriteExistingFiles' on an instantiation of class 'ArchivingSettings' in schema 'AMSchema'.
        /// </summary>
        /// <returns>The value of attribute 'OverwriteExistingFiles' as <code>Boolean</code>.</returns>
        [AomXmlAttribute()]
        public Boolean OverwriteExistingFiles
        {
            get
            {
                // Return the current value of the attribute. 
                object _v;
                if (m_attributes.TryGetValue(OverwriteExistingFilesSchemaName, out _v)) return Convert.ToBoolean(_v);

                // Attribute not yet initialised, so use the schema default value.
                AomAttribute _attrDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteExistingFiles", out _attrDef)) return Convert.ToBoolean(_attrDef.Default);

                // Attribute not found, which should not happen, but may occur if the static schema is 
                // incorrect or mismatched with the model.
                // Alert this condition and abort.
                throw new System.ApplicationException("ERROR: The attribute '" + @"AM.ArchivingSettings.OverwriteExistingFiles" + "' is not defined in the static schema " + @"AM.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Determine if the attribute value has been set,
                // if not then set the flag to true so that we can pass
                // the message that the old value was the default.
                object _oldValue; bool _setDefault = false;
                if (!m_attributes.TryGetValue(OverwriteExistingFilesSchemaName, out _oldValue))
                {
                    // The value was not set, so default to that in the schema definition.
                    AomAttribute _attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteExistingFiles", out _attrDef))
                    {
                        _oldValue = Convert.ToBoolean(_attrDef.Default);
                        _setDefault = true;
                    }
                }

                // Alert the attempted change and abort if 'OverwriteExistingFiles' is marked as read-only in the schema definition.
                PropertyArgs _args = new PropertyArgs(this, OverwriteExistingFilesSchemaName, true, value, _oldValue, _setDefault);
                OnChanging(this, _args);
                
                // Set the value of the attribute
                m_attributes[OverwriteExistingFilesSchemaName] = value;

                // Alert the change.
                ValroTro.Aom.Transactions.Manager _tm = TransactionManager;
                try
                {
                    if (_tm != null) _tm.BeginTransaction();
                    
                    _args.Type = Action.Change;
                    OnChanged(this, _args);

                    // Capture Property changed events for binding
                    OnPropertyChanged(OverwriteExistingFilesSchemaName);
                    
                    if (_tm != null) _tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (_tm != null) _tm.Undo();
                    }
                    else if (_tm != null) _tm.Rollback();

                    throw ex;
                }
            }
        }
    	
		// -- Attribute "AnonymousEnabled"
		//    XmlAttribute: True
		//    XmlElement: False

        /// <summary>
        /// Gets/sets the value of the Boolean attribute 'AnonymousEnabled' on an instantiation of class 'ArchivingSettings' in schema 'AMSchema'.
        /// </summary>
        /// <returns>The value of attribute 'AnonymousEnabled' as <code>Boolean</code>.</returns>
        [AomXmlAttribute()]
        public Boolean AnonymousEnabled
        {
            get
            {
                // Return the current value of the attribute. 
                object _v;
                if (m_attributes.TryGetValue(AnonymousEnabledSchemaName, out _v)) return Convert.ToBoolean(_v);

                // Attribute not yet initialised, so use the schema default value.
                AomAttribute _attrDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.AnonymousEnabled", out _attrDef)) return Convert.ToBoolean(_attrDef.Default);

                // Attribute not found, which should not happen, but may occur if the static schema is 
                // incorrect or mismatched with the model.
                // Alert this condition and abort.
                throw new System.ApplicationException("ERROR: The attribute '" + @"AM.ArchivingSettings.AnonymousEnabled" + "' is not defined in the static schema " + @"AM.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Determine if the attribute value has been set,
                // if not then set the flag to true so that we can pass
                // the message that the old value was the default.
                object _oldValue; bool _setDefault = false;
                if (!m_attributes.TryGetValue(AnonymousEnabledSchemaName, out _oldValue))
                {
                    // The value was not set, so default to that in the schema definition.
                    AomAttribute _attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.AnonymousEnabled", out _attrDef))
                    {
                        _oldValue = Convert.ToBoolean(_attrDef.Default);
                        _setDefault = true;
                    }
                }

                // Alert the attempted change and abort if 'AnonymousEnabled' is marked as read-only in the schema definition.
                PropertyArgs _args = new PropertyArgs(this, AnonymousEnabledSchemaName, true, value, _oldValue, _setDefault);
                OnChanging(this, _args);
                
                // Set the value of the attribute
                m_attributes[AnonymousEnabledSchemaName] = value;

                // Alert the change.
                ValroTro.Aom.Transactions.Manager _tm = TransactionManager;
                try
                {
                    if (_tm != null) _tm.BeginTransaction();
                    
                    _args.Type = Action.Change;
                    OnChanged(this, _args);

                    // Capture Property changed events for binding
                    OnPropertyChanged(AnonymousEnabledSchemaName);
                    
                    if (_tm != null) _tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (_tm != null) _tm.Undo();
                    }
                    else if (_tm != null) _tm.Rollback();

                    throw ex;
                }
            }
        }
    	
		// -- Attribute "TotalLimit"
		//    XmlAttribute: True
		//    XmlElement: False

        /// <summary>
        /// Gets/sets the value of the Integer attribute 'TotalLimit' on an instantiation of class 'ArchivingSettings' in schema 'AMSchema'.
        /// </summary>
        /// <returns>The value of attribute 'TotalLimit' as <code>Integer</code>.</returns>
        [AomXmlAttribute()]
        public Int32 TotalLimit
        {
            get
            {
                // Return the current value of the attribute. 
                object _v;
                if (m_attributes.TryGetValue(TotalLimitSchemaName, out _v)) return Convert.ToInt32(_v);

                // Attribute not yet initialised, so use the schema default value.
                AomAttribute _attrDef;
                // Convert.ToInt32 on the schema default throws if the default cannot be converted
                // to an integer. The getter does not apply the minimum check to the default.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.TotalLimit", out _attrDef)) return Convert.ToInt32(_attrDef.Default);

                // Attribute not found, which should not happen, but may occur if the static schema is 
                // incorrect or mismatched with the model.
                // Alert this condition and abort.
                throw new System.ApplicationException("ERROR: The attribute '" + @"AM.ArchivingSettings.TotalLimit" + "' is not defined in the static schema " + @"AM.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                /// Validate integer against min/max value constraints.
                if (value < 0)
                {
                    AomMinValueOutOfRangeException _e = new AomMinValueOutOfRangeException(this, TotalLimitSchemaName, value);
                    throw _e;
                }

                // Determine if the attribute value has been set,
                // if not then set the flag to true so that we can pass
                // the message that the old value was the default.
                object _oldValue; bool _setDefault = false;
                if (!m_attributes.TryGetValue(TotalLimitSchemaName, out _oldValue))
                {
                    // The value was not set, so default to that in the schema definition.
                    AomAttribute _attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.TotalLimit", out _attrDef))
                    {
                        _oldValue = Convert.ToInt32(_attrDef.Default);
                        _setDefault = true;
                    }
                }

                // Alert the attempted change and abort if 'TotalLimit' is marked as read-only in the schema definition.
                PropertyArgs _args = new PropertyArgs(this, TotalLimitSchemaName, true, value, _oldValue, _setDefault);
                OnChanging(this, _args);
                
                // Set the value of the attribute
                m_attributes[TotalLimitSchemaName] = value;

                // Alert the change.
                ValroTro.Aom.Transactions.Manager _tm = TransactionManager;
                try
                {
                    if (_tm != null) _tm.BeginTransaction();
                    
                    _args.Type = Action.Change;
                    OnChanged(this, _args);

                    // Capture Property changed events for binding
                    OnPropertyChanged(TotalLimitSchemaName);
                    
                    if (_tm != null) _tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (_tm != null) _tm.Undo();
                    }
                    else if (_tm != null) _tm.Rollback();

                    throw ex;
                }
            }
        }
    	
		// -- Attribute "UserLimit"
		//    XmlAttribute: True
		//    XmlElement: False

        /// <summary>
        /// Gets/sets the value of the Integer attribute 'UserLimit' on an instantiation of class 'ArchivingSettings' in schema 'AMSchema'.
        /// </summary>
        /// <returns>The value of attribute 'UserLimit' as <code>Integer</code>.</returns>
        [AomXmlAttribute()]
        public Int32 UserLimit
        {
            get
            {
                // Return the current value of the attribute. 
                object _v;
                if (m_attributes.TryGetValue(UserLimitSchemaName, out _v)) return Convert.ToInt32(_v);

                // Attribute not yet initialised, so use the schema default value.
                AomAttribute _attrDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.UserLimit", out _attrDef)) return Convert.ToInt32(_attrDef.Default);

                // Attribute not found, which should not happen, but may occur if the static schema is 
                // incorrect or mismatched with the model.
                // Alert this condition and abort.
                throw new System.ApplicationException("ERROR: The attribute '" + @"AM.ArchivingSettings.UserLimit" + "' is not defined in the static schema " + @"AM.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                /// Validate integer against min/max value constraints.
                if (value < 0)
                {
                    AomMinValueOutOfRangeException _e = new AomMinValueOutOfRangeException(this, UserLimitSchemaName, value);
                    throw _e;
                }

                // Determine if the attribute value has been set,
                // if not then set the flag to true so that we can pass
                // the message that the old value was the default.
                object _oldValue; bool _setDefault = false;
                if (!m_attributes.TryGetValue(UserLimitSchemaName, out _oldValue))
                {
                    // The value was not set, so default to that in the schema definition.
                    AomAttribute _attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.UserLimit", out _attrDef))
                    {
                        _oldValue = Convert.ToInt32(_attrDef.Default);
                        _setDefault = true;
                    }
                }

                // Alert the attempted change and abort if 'UserLimit' is marked as read-only in the schema definition.
                PropertyArgs _args = new PropertyArgs(this, UserLimitSchemaName, true, value, _oldValue, _setDefault);
                OnChanging(this, _args);
                
                // Set the value of the attribute
                m_attributes[UserLimitSchemaName] = value;

                // Alert the change.
                ValroTro.Aom.Transactions.Manager _tm = TransactionManager;
                try
                {
                    if (_tm != null) _tm.BeginTransaction();
                    
                    _args.Type = Action.Change;
                    OnChanged(this, _args);

                    // Capture Property changed events for binding
                    OnPropertyChanged(UserLimitSchemaName);
                    
                    if (_tm != null) _tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (_tm != null) _tm.Undo();
                    }
                    else if (_tm != null) _tm.Rollback();

                    throw ex;
                }
            }
        }
    	
		// -- Attribute "ArchiveLessThanEnabled"
		//    XmlAttribute: True
		//    XmlElement: False

        /// <summary>
        /// Gets/sets the value of the Boolean attribute 'ArchiveLessThanEnabled' on an instantiation of class 'ArchivingSettings' in schema 'AMSchema'.
        /// </summary>
        /// <returns>The value of attribute 'ArchiveLessThanEnabled' as <code>Boolean</code>.</returns>
        [AomXmlAttribute()]
        public Boolean ArchiveLessThanEnabled
        {
            get
            {
                // Return the current value of the attribute. 
                object _v;
                if (m_attributes.TryGetValue(ArchiveLessThanEnabledSchemaName, out _v)) return Convert.ToBoolean(_v);

                // Attribute not yet initialised, so use the schema default value.
                AomAttribute _attrDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanEnabled", out _attrDef)) return Convert.ToBoolean(_attrDef.Default);

                // Attribute not found, which should not happen, but may occur if the static schema is 
                // incorrect or mismatched with the model.
                // Alert this condition and abort.
                throw new System.ApplicationException("ERROR: The attribute '" + @"AM.ArchivingSettings.ArchiveLessThanEnabled" + "' is not defined in the static schema " + @"AM.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Determine if the attribute value has been set,
                // if not then set the flag to true so that we can pass
                // the message that the old value was the default.
                object _oldValue; bool _setDefault = false;
                if (!m_attributes.TryGetValue(ArchiveLessThanEnabledSchemaName, out _oldValue))
                {
                    // The value was not set, so default to that in the schema definition.
                    AomAttribute _attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanEnabled", out _attrDef))
                    {
                        _oldValue = Convert.ToBoolean(_attrDef.Default);
                        _setDefault = true;
                    }
                }

                // Alert the attempted change and abort if 'ArchiveLessThanEnabled' is marked as read-only in the schema definition.
                PropertyArgs _args = new PropertyArgs(this, ArchiveLessThanEnabledSchemaName, true, value, _oldValue, _setDefault);
                OnChanging(this, _args);
                
                // Set the value of the attribute
                m_attributes[ArchiveLessThanEnabledSchemaName] = value;

                // Alert the change.
                ValroTro.Aom.Transactions.Manager _tm = TransactionManager;
                try
                {
                    if (_tm != null) _tm.BeginTransaction();
                    
                    _args.Type = Action.Change;
                    OnChanged(this, _args);

                    // Capture Property changed events for binding
                    OnPropertyChanged(ArchiveLessThanEnabledSchemaName);
                    
                    if (_tm != null) _tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (_tm != null) _tm.Undo();
                    }
                    else if (_tm != null) _tm.Rollback();

                    throw ex;
                }
            }
        }
    	
		// -- Attribute "ArchiveLessThanAmount"
		//    XmlAttribute: True
		//    XmlElement: False

        /// <summary>
        /// Gets/sets the value of the Integer attribute 'ArchiveLessThanAmount' on an instantiation of class 'ArchivingSettings' in schema 'AMSchema'.
        /// </summary>
        /// <returns>The value of attribute 'ArchiveLessThanAmount' as <code>Integer</code>.</returns>
        [AomXmlAttribute()]
        public Int32 ArchiveLessThanAmount
        {
            get
            {
                // Return the current value of the attribute. 
                object _v;
                if (m_attributes.TryGetValue(ArchiveLessThanAmountSchemaName, out _v)) return Convert.ToInt32(_v);

                // Attribute not yet initialised, so use the schema default value.
                AomAttribute _attrDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanAmount", out _attrDef)) return Convert.ToInt32(_attrDef.Default);

                // Attribute not found, which should not happen, but may occur if the static schema is 
                // incorrect or mismatched with the model.
                // Alert this condition and abort.
                throw new System.ApplicationException("ERROR: The attribute '" + @"AM.ArchivingSettings.ArchiveLessThanAmount" + "' is not defined in the static schema " + @"AM.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                /// Validate integer against min/max value constraints.
                if (value < 1)
                {
                    AomMinValueOutOfRangeException _e = new AomMinValueOutOfRangeException(this, ArchiveLessThanAmountSchemaName, value);
                    throw _e;
                }

                // Determine if the attribute value has been set,
                // if not then set the flag to true so that we can pass
                // the message that the old value was the default.
                object _oldValue; bool _setDefault = false;
                if (!m_attributes.TryGetValue(ArchiveLessThanAmountSchemaName, out _oldValue))
                {
                    // The value was not set, so default to that in the schema definition.
                    AomAttribute _attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanAmount", out _attrDef))
                    {
                        _oldValue = Convert.ToInt32(_attrDef.Default);
                        _setDefault = true;
                    }
                }

                // Alert the attempted change and abort if 'ArchiveLessThanAmount' is marked as read-only in the schema definition.
                PropertyArgs _args = new PropertyArgs(this, ArchiveLessThanAmountSchemaName, true, value, _oldValue, _setDefault);
                OnChanging(this, _args);
                
                // Set the value of the attribute
                m_attributes[ArchiveLessThanAmountSchemaName] = value;

                // Alert the change.
                ValroTro.Aom.Transactions.Manager _tm = TransactionManager;
                try
                {
                    if (_tm != null) _tm.BeginTransaction();
                    
                    _args.Type = Action.Change;
                    OnChanged(this, _args);

                    // Capture Property changed events for binding
                    OnPropertyChanged(ArchiveLessThanAmountSchemaName);
                    
                    if (_tm != null) _tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (_tm != null) _tm.Undo();
                    }
                    else if (_tm != null) _tm.Rollback();

                    throw ex;
                }
            }
        }
    	
		// -- Attribute "OverwriteOldest"
		//    XmlAttribute: True
		//    XmlElement: False

        /// <summary>
        /// Gets/sets the value of the Boolean attribute 'OverwriteOldest' on an instantiation of class 'ArchivingSettings' in schema 'AMSchema'.
        /// </summary>
        /// <returns>The value of attribute 'OverwriteOldest' as <code>Boolean</code>.</returns>
        [AomXmlAttribute()]
        public Boolean OverwriteOldest
        {
            get
            {
                // Return the current value of the attribute. 
                object _v;
                if (m_attributes.TryGetValue(OverwriteOldestSchemaName, out _v)) return Convert.ToBoolean(_v);

                // Attribute not yet initialised, so use the schema default value.
                AomAttribute _attrDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteOldest", out _attrDef)) return Convert.ToBoolean(_attrDef.Default);

                // Attribute not found, which should not happen, but may occur if the static schema is 
                // incorrect or mismatched with the model.
                // Alert this condition and abort.
                throw new System.ApplicationException("ERROR: The attribute '" + @"AM.ArchivingSettings.OverwriteOldest" + "' is not defined in the static schema " + @"AM.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Determine if the attribute value has been set,
                // if not then set the flag to true so that we can pass
                // the message that the old value was the default.
                object _oldValue; bool _setDefault = false;
                if (!m_attributes.TryGetValue(OverwriteOldestSchemaName, out _oldValue))
                {
                    // The value was not set, so default to that in the schema definition.
                    AomAttribute _attrDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteOldest", out _attrDef))
                    {
                        _oldValue = Convert.ToBoolean(_attrDef.Default);
                        _setDefault = true;
                    }
                }

                // Alert the attempted change and abort if 'OverwriteOldest' is marked as read-only in the schema definition.
                PropertyArgs _args = new PropertyArgs(this, OverwriteOldestSchemaName, true, value, _oldValue, _setDefault);
                OnChanging(this, _args);
                
                // Set the value of the attribute
                m_attributes[OverwriteOldestSchemaName] = value;

                // Alert the change.
                ValroTro.Aom.Transactions.Manager _tm = TransactionManager;
                try
                {
                    if (_tm != null) _tm.BeginTransaction();
                    
                    _args.Type = Action.Change;
                    OnChanged(this, _args);

                    // Capture Property changed events for binding
                    OnPropertyChanged(OverwriteOldestSchemaName);
                    
                    if (_tm != null) _tm.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (_tm != null) _tm.Undo();
                    }
                    else if (_tm != null) _tm.Rollback();

                    throw ex;
                }
            }
        }
    	
        #endregion
        
        #region Association Methods
        
        // -- Composition "ArchiveFolders"
		//    XmlAttribute: False
		//    XmlElement: True

        /// <summary>
		/// Gets/sets the Object of type 'ArchiveFolder' represented by the 'ArchiveFolders' association on the instance of 'ArchivingSettings' in Schema 'AMSchema'.
		/// </summary>
        /// <returns>The ArchiveFolders object.</returns>
		[AomXmlObject()]
        [Browsable(false)]
        public ArchiveFolderCollection ArchiveFolders
        {
            get
            {
				// Returns the current object that satisfies the association if set, otherwise
				// initialise the object if possible.
				object _obj;
				// A stored collection is returned as is. The cast throws InvalidCastException if
				// another type was stored under this key.
				if (m_objects.TryGetValue(ArchiveFoldersSchemaName, out _obj)) return (ArchiveFolderCollection)_obj;

				// Not currently set, so create the out-of-the-box object if available 
				// See if a ... Manufacturing method is available for an Out-Of-The-Box valid object
				ArchiveFolderCollection _child = ArchiveFolderCollection.ManufactureInstance();
				// If ManufactureInstance returns null, nothing is stored and null is returned, so
				// the next read tries to create a collection again.
				if (_child != null)
				{
					m_objects[ArchiveFoldersSchemaName] = _child;
					SubscribeToChildObject(ArchiveFoldersSchemaName, _child);
				}

                return _child;
            }
            set
            {
				// A collection that already has an owner is rejected before any event is raised,
				// so one collection cannot belong to two parents. Null is allowed and clears the
				// association.
				if (value != null && value.IsOwned) throw new AomObjectAlreadyOwnedException();

				// Determine if the object has been set,
				// if not then set the flag to true so that we can pass
				// the message that the old value was null.
				object _oldValue; bool _setToNull = false;
				// TryGetValue leaves _oldValue null when nothing is stored yet, which also covers
				// a collection the getter never created.
				m_objects.TryGetValue(ArchiveFoldersSchemaName, out _oldValue);
				// _setToNull comes from IsObjectNull, not from whether TryGetValue found an entry,
				// so it can differ from _oldValue being null.
				_setToNull = IsObjectNull(ArchiveFoldersSchemaName);

                // Alert the attempted change and abort if 'ArchiveFolders' is marked as read-only in the schema definition.
                PropertyArgs _args = new PropertyArgs(this, ArchiveFoldersSchemaName, true, value, _oldValue, _setToNull);
                OnChanging(this, _args);

				// Unsubscribe from the current value
				if (_oldValue != null) UnsubscribeFromChildObject(ArchiveFoldersSchemaName);

				// Set the object
				m_objects[ArchiveFoldersSchemaName] = value;
				if (value == null) m_objects.Remove(ArchiveFoldersSchemaName);
				// The new child is subscribed before OnChanged, so its events are already
				// forwarded while change handlers run. A rollback or undo must handle both the old
				// and the new subscription.
				if (value != null) SubscribeToChildObject(ArchiveFoldersSchemaName, value);

				// Alert the change.
				ValroTro.Aom.Transactions.Manager _tm = TransactionManager;
				try
				{
					if (_tm != null) _tm.BeginTransaction();
                    
					_args.Type = Action.Change;
					OnChanged(this, _args);

					// Capture Property changed events for binding
					OnPropertyChanged(ArchiveFoldersSchemaName);
                    
					if (_tm != null) _tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (_tm != null) _tm.Undo();
					}
					else if (_tm != null) _tm.Rollback();

					// As in the attribute setters, the new object is already stored and subscribed
					// when this exception leaves. Restoring it depends on Undo or Rollback.
					throw ex;
				}
            }
        }
        
        #endregion

        #region Overloaded Methods

        public override string ToString()
        {
            // ToString returns the serialised XML of the object, so it can be costly and its
            // output changes with every attribute or child value.
            return this.Xml;
        }

        #endregion
    }
}
