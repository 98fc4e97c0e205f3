/*
 * Holds archiving configuration as a schema-backed object whose scalar values live in the base
 * class's m_attributes dictionary and whose folder collection lives in m_objects. Each getter
 * returns the value stored on this instance, or else the default from AMSchema.Definition.Static.
 * Each setter first raises a Changing event with the new and old values and then stores the new
 * value. Inside an optional transaction it then raises Changed and PropertyChanged, and commits,
 * undoes or rolls back depending on what the handlers throw. Instances are meant to come from
 * ManufactureInstance, which can build a configured subclass instead and calls Reset before
 * handing the object out.
 */
namespace Teltero.AM
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Generic;

    /// <summary>
    /// The XML class attribute binds this type to the schema class name "AM.ArchivingSettings", the
    /// same literal that AomSchemaClassName returns and AomStaticSchemaClassName holds.
    /// </summary>
    [ Serializable ]
    [ ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute( FullyQualifiedName = "AM.ArchivingSettings" ) ]
    public class ArchivingSettings :  ValroTro.Aom.Generic.AomObject
    {
        /// <summary>
        /// Process-wide hook read by ManufactureInstance: when this assembly and a non-empty
        /// SubClassName are both set, every later call builds the named type instead of
        /// ArchivingSettings, for all callers at once.
        /// </summary>
        public static  System.Reflection.Assembly SubClassAssembly     = null;
        /// <summary>
        /// Type name looked up inside SubClassAssembly with Assembly.GetType; null or an empty
        /// string switches the hook off even when the assembly is set.
        /// </summary>
        public static  string                     SubClassName         = null;
        /// <summary>
        /// Short names used as keys into m_attributes and as the property name passed to the change
        /// events. The static schema is searched with the separate qualified literal
        /// "AM.ArchivingSettings." plus the name, written out in each accessor, so a renamed schema
        /// attribute must be edited in both places.
        /// </summary>
        public const   string ArchivingEnabledSchemaName =  "ArchivingEnabled";
        public const   string NoAdminOwnedFilesSchemaName =  "NoAdminOwnedFiles";
        public const   string OverwriteExistingFilesSchemaName =  "OverwriteExistingFiles";
        public const   string AnonymousEnabledSchemaName =  "AnonymousEnabled";
        public const   string TotalLimitSchemaName =  "TotalLimit";
        public const   string UserLimitSchemaName =  "UserLimit";
        public const   string ArchiveLessThanEnabledSchemaName =  "ArchiveLessThanEnabled";
        public const   string ArchiveLessThanAmountSchemaName =  "ArchiveLessThanAmount";
        public const   string OverwriteOldestSchemaName =  "OverwriteOldest";
        /// <summary>
        /// Keys m_objects rather than m_attributes, because it names a child collection and not a
        /// scalar value.
        /// </summary>
        public const   string ArchiveFoldersSchemaName =  "ArchiveFolders";

        //Default constructor
        protected ArchivingSettings()
        {
        }
        
        /// <summary>
        /// Hides the base factory so callers get an ArchivingSettings (or the configured subclass)
        /// already Reset. Example: with SubClassAssembly set but SubClassName equal to "", the
        /// Length test fails and a plain ArchivingSettings is built.
        /// </summary>
        new public static ArchivingSettings ManufactureInstance()
        {
            // Stays null unless a branch yields an ArchivingSettings; the check after the branches
            // turns that into an exception.
            ArchivingSettings returnInstance = null;

            // All three tests must pass before reflection is used; any null or an empty name falls
            // through to the plain constructor.
            if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 ) 
            {
                // Resolves the subclass by name from the configured assembly.
                Type TargetType = SubClassAssembly.GetType( SubClassName );
                // Invoked with no target object and no arguments, so this reaches a static
                // parameterless ManufactureInstance on the subclass; the 'as' cast yields null
                // when that method returns something that is not an ArchivingSettings.
                returnInstance = TargetType.InvokeMember(   "ManufactureInstance"     ,
                                                            BindingFlags.InvokeMethod ,
                                                            null                      ,
                                                            null                      ,
                                                            null ) as ArchivingSettings;
                
                if( returnInstance == null ) 
                {
                }
            }
            else
            {
                // The protected constructor is reachable here because the factory is a member of
                // the class itself.
                returnInstance = new ArchivingSettings();
            }
            
            // Covers a subclass factory that returned null or an object of the wrong type.
            if( returnInstance == null ) 
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ArchivingSettings");
            }
            // Reset is applied to every instance, whichever branch created it, before the caller
            // sees the object.
            returnInstance.Reset();

            return returnInstance;
        }

        #region MetaData Properties
        
        [ System.ComponentModel.Category("Aom Schema Definition"                ) ]
        public override string AomSchemaClassName
        {
            // Matches the XML class attribute and AomStaticSchemaClassName; instance-level access
            // for the schema machinery in the base class.
            get { return "AM.ArchivingSettings"; }
        }
        
        [ System.ComponentModel.Category("Aom Schema Definition") ]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // Every instance shares AMSchema.Definition, and the accessors read their defaults
            // from its Static.Attributes, so all instances see the same defaults.
            get { return AMSchema.Definition; }
        }
        #endregion
        #region Attribute Accessor Methods

        #region ArchivingEnabled
        /// <summary>
        /// Boolean kept in m_attributes under ArchivingEnabledSchemaName and written as an XML
        /// attribute.
        /// </summary>
        [ ValroTro.Aom.Serialization.Attributes.AomXmlAttribute ]
        public System.Boolean ArchivingEnabled
        {
            // The getter never writes. An explicitly set value wins; otherwise the schema default
            // is converted on every read, so an instance that never set the property follows the
            // schema.
            get
            {
                object value;
                // Convert.ToBoolean accepts the boxed bool the setter stores as well as strings
                // such as "True", and returns false for a null entry.
                if(m_attributes.TryGetValue(ArchivingEnabledSchemaName, out value))
                    return Convert.ToBoolean(value);
                else
                {
                    AomAttribute attrDef;
                    // Looked up with the qualified name, not the short dictionary key.
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchivingEnabled", out attrDef))
                        return Convert.ToBoolean(attrDef.Default);
                }
                // Reached only when neither this instance nor the static schema holds the
                // attribute.
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchivingEnabled' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            // Order of work: find the old value, raise Changing, store, then inside an optional
            // transaction raise Changed and PropertyChanged and commit.
            set
            {
                object currentValue;
                // Tells handlers whether the old value came from the schema default rather than
                // from an earlier explicit set.
                System.Boolean isDefault = false;
                
                // With no explicit value, the reported old value is the schema default. If the
                // schema lacks the entry too, currentValue stays null and isDefault stays false.
                if(!m_attributes.TryGetValue(ArchivingEnabledSchemaName, out currentValue))
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchivingEnabled", out attrDef))
                    {
                        currentValue = Convert.ToBoolean(attrDef.Default);
                        isDefault = true;
                    }
                }

                // One args object carries the new and old values and is reused for both the before
                // and after notifications.
                PropertyArgs args = new PropertyArgs(this, ArchivingEnabledSchemaName, true, value, currentValue, isDefault);
                // Runs before the store and outside the try. A handler that throws here leaves
                // m_attributes unchanged, and no transaction is begun or closed.
                OnChanging(this, args);

                //On changed event occurs within the property setter
                m_attributes[ArchivingEnabledSchemaName] = value;

                // Read once so that Begin, Commit and the failure calls all go to the same manager
                // object.
                var trans = TransactionManager;
                
                try
                {
                    // With no manager the after-events still run, only without a transaction
                    // around them.
                    if(trans != null)
                        trans.BeginTransaction();

                    // Marks the reused args as the After phase before the second notification.
                    args.Type = ValroTro.Aom.Events.Action.After;
                    OnChanged(this, args);
                    // Comes after OnChanged, so a Changed handler that throws prevents both this
                    // notification and the commit.
                    OnPropertyChanged(ArchivingEnabledSchemaName);

                    // Commit happens only after both notifications return normally.
                    if(trans != null)
                        trans.Commit();                
                }
                catch(Exception e)
                {
                    // A business-rule violation raised by a handler goes to Undo, and any other
                    // exception goes to Rollback. The new value is already in m_attributes at this
                    // point; whether either call restores the old one depends on the transaction
                    // manager.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (trans != null)
                        {
                            trans.Undo();
                        }
                    }
                    else
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }					
                    }

                    // The exception is passed on to the caller once the transaction is closed, so
                    // the setter does not swallow a failure.
                    throw e;
                }
            }
        }
        #endregion ArchivingEnabled

        #region NoAdminOwnedFiles
        /// <summary>
        /// Boolean with the same stored-or-default read and the same event and transaction sequence
        /// as ArchivingEnabled. Any bool is accepted, since there is no range check.
        /// </summary>
        [ ValroTro.Aom.Serialization.Attributes.AomXmlAttribute ]
        public System.Boolean NoAdminOwnedFiles
        {
            get
            {
                object value;
                if(m_attributes.TryGetValue(NoAdminOwnedFilesSchemaName, out value))
                    return Convert.ToBoolean(value);
                else
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.NoAdminOwnedFiles", out attrDef))
                        return Convert.ToBoolean(attrDef.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.NoAdminOwnedFiles' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                object currentValue;
                System.Boolean isDefault = false;
                
                if(!m_attributes.TryGetValue(NoAdminOwnedFilesSchemaName, out currentValue))
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.NoAdminOwnedFiles", out attrDef))
                    {
                        currentValue = Convert.ToBoolean(attrDef.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, NoAdminOwnedFilesSchemaName, true, value, currentValue, isDefault);
                // While Changing handlers run, the getter still returns the previous value because
                // the dictionary has not been written yet.
                OnChanging(this, args);

                //On changed event occurs within the property setter
                m_attributes[NoAdminOwnedFilesSchemaName] = value;

                var trans = TransactionManager;
                
                try
                {
                    if(trans != null)
                        trans.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.After;
                    OnChanged(this, args);
                    OnPropertyChanged(NoAdminOwnedFilesSchemaName);

                    if(trans != null)
                        trans.Commit();                
                }
                catch(Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (trans != null)
                        {
                            trans.Undo();
                        }
                    }
                    else
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }					
                    }

                    throw e;
                }
            }
        }
        #endregion NoAdminOwnedFiles

        #region OverwriteExistingFiles
        /// <summary>
        /// Boolean flag; reads and writes follow the ArchivingEnabled pattern under its own key.
        /// </summary>
        [ ValroTro.Aom.Serialization.Attributes.AomXmlAttribute ]
        public System.Boolean OverwriteExistingFiles
        {
            get
            {
                object value;
                if(m_attributes.TryGetValue(OverwriteExistingFilesSchemaName, out value))
                    return Convert.ToBoolean(value);
                else
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteExistingFiles", out attrDef))
                        return Convert.ToBoolean(attrDef.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.OverwriteExistingFiles' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                object currentValue;
                System.Boolean isDefault = false;
                
                if(!m_attributes.TryGetValue(OverwriteExistingFilesSchemaName, out currentValue))
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteExistingFiles", out attrDef))
                    {
                        currentValue = Convert.ToBoolean(attrDef.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, OverwriteExistingFilesSchemaName, true, value, currentValue, isDefault);
                OnChanging(this, args);

                //On changed event occurs within the property setter
                m_attributes[OverwriteExistingFilesSchemaName] = value;

                var trans = TransactionManager;
                
                try
                {
                    if(trans != null)
                        trans.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.After;
                    // By the time Changed handlers run, the getter already returns the new value,
                    // because the store happened before the try.
                    OnChanged(this, args);
                    OnPropertyChanged(OverwriteExistingFilesSchemaName);

                    if(trans != null)
                        trans.Commit();                
                }
                catch(Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (trans != null)
                        {
                            trans.Undo();
                        }
                    }
                    else
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }					
                    }

                    throw e;
                }
            }
        }
        #endregion OverwriteExistingFiles

        #region AnonymousEnabled
        /// <summary>
        /// Boolean flag; reads and writes follow the ArchivingEnabled pattern under its own key.
        /// </summary>
        [ ValroTro.Aom.Serialization.Attributes.AomXmlAttribute ]
        public System.Boolean AnonymousEnabled
        {
            get
            {
                object value;
                if(m_attributes.TryGetValue(AnonymousEnabledSchemaName, out value))
                    return Convert.ToBoolean(value);
                else
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.AnonymousEnabled", out attrDef))
                        return Convert.ToBoolean(attrDef.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.AnonymousEnabled' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                object currentValue;
                System.Boolean isDefault = false;
                
                if(!m_attributes.TryGetValue(AnonymousEnabledSchemaName, out currentValue))
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.AnonymousEnabled", out attrDef))
                    {
                        currentValue = Convert.ToBoolean(attrDef.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, AnonymousEnabledSchemaName, true, value, currentValue, isDefault);
                OnChanging(this, args);

                //On changed event occurs within the property setter
                m_attributes[AnonymousEnabledSchemaName] = value;

                var trans = TransactionManager;
                
                try
                {
                    // The transaction begins after the store, so it wraps only the work done by
                    // the after-event handlers, not the assignment itself.
                    if(trans != null)
                        trans.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.After;
                    OnChanged(this, args);
                    OnPropertyChanged(AnonymousEnabledSchemaName);

                    if(trans != null)
                        trans.Commit();                
                }
                catch(Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (trans != null)
                        {
                            trans.Undo();
                        }
                    }
                    else
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }					
                    }

                    throw e;
                }
            }
        }
        #endregion AnonymousEnabled

        #region TotalLimit
        /// <summary>
        /// Integer kept in m_attributes; unlike the boolean flags, its setter enforces a lower
        /// bound.
        /// </summary>
        [ ValroTro.Aom.Serialization.Attributes.AomXmlAttribute ]
        public System.Int32 TotalLimit
        {
            get
            {
                object value;
                if(m_attributes.TryGetValue(TotalLimitSchemaName, out value))
                    return Convert.ToInt32(value);
                else
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.TotalLimit", out attrDef))
                        return Convert.ToInt32(attrDef.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.TotalLimit' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                // Negative values are rejected before any event, store or transaction, so state
                // stays unchanged. Zero is accepted. Example: TotalLimit = -5 throws
                // AomMinValueOutOfRangeException naming TotalLimit with the value -5; TotalLimit =
                // 0 is stored.
                if ( value < 0 )
                {
                    ValroTro.Aom.AomMinValueOutOfRangeException e = new ValroTro.Aom.AomMinValueOutOfRangeException( this, TotalLimitSchemaName, value );
                    throw e;
                }

                object currentValue;
                System.Boolean isDefault = false;
                
                if(!m_attributes.TryGetValue(TotalLimitSchemaName, out currentValue))
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.TotalLimit", out attrDef))
                    {
                        currentValue = Convert.ToInt32(attrDef.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, TotalLimitSchemaName, true, value, currentValue, isDefault);
                OnChanging(this, args);

                //On changed event occurs within the property setter
                m_attributes[TotalLimitSchemaName] = value;

                var trans = TransactionManager;
                
                try
                {
                    if(trans != null)
                        trans.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.After;
                    OnChanged(this, args);
                    OnPropertyChanged(TotalLimitSchemaName);

                    if(trans != null)
                        trans.Commit();                
                }
                catch(Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (trans != null)
                        {
                            trans.Undo();
                        }
                    }
                    else
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }					
                    }

                    throw e;
                }
            }
        }
        #endregion TotalLimit

        #region UserLimit
        /// <summary>
        /// Integer with the same lower bound of 0 as TotalLimit. Nothing here relates the two
        /// limits, so UserLimit = 50 with TotalLimit = 10 is accepted.
        /// </summary>
        [ ValroTro.Aom.Serialization.Attributes.AomXmlAttribute ]
        public System.Int32 UserLimit
        {
            get
            {
                object value;
                if(m_attributes.TryGetValue(UserLimitSchemaName, out value))
                    return Convert.ToInt32(value);
                else
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.UserLimit", out attrDef))
                        return Convert.ToInt32(attrDef.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.UserLimit' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                // Same check as TotalLimit: -1 throws before any event, and 0 passes.
                if ( value < 0 )
                {
                    ValroTro.Aom.AomMinValueOutOfRangeException e = new ValroTro.Aom.AomMinValueOutOfRangeException( this, UserLimitSchemaName, value );
                    throw e;
                }

                object currentValue;
                System.Boolean isDefault = false;
                
                if(!m_attributes.TryGetValue(UserLimitSchemaName, out currentValue))
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.UserLimit", out attrDef))
                    {
                        currentValue = Convert.ToInt32(attrDef.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, UserLimitSchemaName, true, value, currentValue, isDefault);
                OnChanging(this, args);

                //On changed event occurs within the property setter
                m_attributes[UserLimitSchemaName] = value;

                var trans = TransactionManager;
                
                try
                {
                    if(trans != null)
                        trans.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.After;
                    OnChanged(this, args);
                    OnPropertyChanged(UserLimitSchemaName);

                    if(trans != null)
                        trans.Commit();                
                }
                catch(Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (trans != null)
                        {
                            trans.Undo();
                        }
                    }
                    else
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }					
                    }

                    throw e;
                }
            }
        }
        #endregion UserLimit

        #region ArchiveLessThanEnabled
        /// <summary>
        /// Boolean flag. Its setter does not look at ArchiveLessThanAmount, so either can be set in
        /// any order.
        /// </summary>
        [ ValroTro.Aom.Serialization.Attributes.AomXmlAttribute ]
        public System.Boolean ArchiveLessThanEnabled
        {
            get
            {
                object value;
                if(m_attributes.TryGetValue(ArchiveLessThanEnabledSchemaName, out value))
                    return Convert.ToBoolean(value);
                else
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanEnabled", out attrDef))
                        return Convert.ToBoolean(attrDef.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchiveLessThanEnabled' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                object currentValue;
                System.Boolean isDefault = false;
                
                if(!m_attributes.TryGetValue(ArchiveLessThanEnabledSchemaName, out currentValue))
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanEnabled", out attrDef))
                    {
                        currentValue = Convert.ToBoolean(attrDef.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, ArchiveLessThanEnabledSchemaName, true, value, currentValue, isDefault);
                OnChanging(this, args);

                //On changed event occurs within the property setter
                m_attributes[ArchiveLessThanEnabledSchemaName] = value;

                var trans = TransactionManager;
                
                try
                {
                    if(trans != null)
                        trans.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.After;
                    OnChanged(this, args);
                    OnPropertyChanged(ArchiveLessThanEnabledSchemaName);

                    if(trans != null)
                        trans.Commit();                
                }
                catch(Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (trans != null)
                        {
                            trans.Undo();
                        }
                    }
                    else
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }					
                    }

                    throw e;
                }
            }
        }
        #endregion ArchiveLessThanEnabled

        #region ArchiveLessThanAmount
        /// <summary>
        /// Integer with a stricter minimum than the limits above: the smallest accepted value is 1.
        /// </summary>
        [ ValroTro.Aom.Serialization.Attributes.AomXmlAttribute ]
        public System.Int32 ArchiveLessThanAmount
        {
            get
            {
                object value;
                if(m_attributes.TryGetValue(ArchiveLessThanAmountSchemaName, out value))
                    return Convert.ToInt32(value);
                else
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanAmount", out attrDef))
                        return Convert.ToInt32(attrDef.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchiveLessThanAmount' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                // 0 and negatives throw AomMinValueOutOfRangeException before any event; 1 is
                // stored. The bound applies only to values passed to the setter. The getter
                // returns the schema default unchecked when nothing was set.
                if ( value < 1 )
                {
                    ValroTro.Aom.AomMinValueOutOfRangeException e = new ValroTro.Aom.AomMinValueOutOfRangeException( this, ArchiveLessThanAmountSchemaName, value );
                    throw e;
                }

                object currentValue;
                System.Boolean isDefault = false;
                
                if(!m_attributes.TryGetValue(ArchiveLessThanAmountSchemaName, out currentValue))
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanAmount", out attrDef))
                    {
                        currentValue = Convert.ToInt32(attrDef.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, ArchiveLessThanAmountSchemaName, true, value, currentValue, isDefault);
                OnChanging(this, args);

                //On changed event occurs within the property setter
                m_attributes[ArchiveLessThanAmountSchemaName] = value;

                var trans = TransactionManager;
                
                try
                {
                    if(trans != null)
                        trans.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.After;
                    OnChanged(this, args);
                    OnPropertyChanged(ArchiveLessThanAmountSchemaName);

                    if(trans != null)
                        trans.Commit();                
                }
                catch(Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (trans != null)
                        {
                            trans.Undo();
                        }
                    }
                    else
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }					
                    }

                    throw e;
                }
            }
        }
        #endregion ArchiveLessThanAmount

        #region OverwriteOldest
        /// <summary>
        /// Boolean flag; reads and writes follow the ArchivingEnabled pattern under its own key.
        /// </summary>
        [ ValroTro.Aom.Serialization.Attributes.AomXmlAttribute ]
        public System.Boolean OverwriteOldest
        {
            get
            {
                object value;
                if(m_attributes.TryGetValue(OverwriteOldestSchemaName, out value))
                    return Convert.ToBoolean(value);
                else
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteOldest", out attrDef))
                        return Convert.ToBoolean(attrDef.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.OverwriteOldest' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
                object currentValue;
                System.Boolean isDefault = false;
                
                if(!m_attributes.TryGetValue(OverwriteOldestSchemaName, out currentValue))
                {
                    AomAttribute attrDef;
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteOldest", out attrDef))
                    {
                        currentValue = Convert.ToBoolean(attrDef.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, OverwriteOldestSchemaName, true, value, currentValue, isDefault);
                OnChanging(this, args);

                //On changed event occurs within the property setter
                m_attributes[OverwriteOldestSchemaName] = value;

                var trans = TransactionManager;
                
                try
                {
                    if(trans != null)
                        trans.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.After;
                    OnChanged(this, args);
                    OnPropertyChanged(OverwriteOldestSchemaName);

                    if(trans != null)
                        trans.Commit();                
                }
                catch(Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (trans != null)
                        {
                            trans.Undo();
                        }
                    }
                    else
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }					
                    }

                    throw e;
                }
            }
        }
        #endregion OverwriteOldest
        #endregion

        #region Object Accessor Methods
        #region ArchiveFolders
        /// <summary>
        /// Child collection stored in m_objects and serialized as a nested XML object.
        /// Browsable(false) hides it from property grids.
        /// </summary>
        [ ValroTro.Aom.Serialization.Attributes.AomXmlObject ]
        [ Browsable( false ) ]
        public ArchiveFolderCollection ArchiveFolders
        {
            // Lazily creates the collection on first read. That creation raises no Changing or
            // Changed events and opens no transaction.
            get
            {
                object childObject;
                if(m_objects.TryGetValue(ArchiveFoldersSchemaName, out childObject))
                    return (ArchiveFolderCollection)childObject;
                else
                {
                    ArchiveFolderCollection returnInstance = ArchiveFolderCollection.ManufactureInstance();

                    // A null result from the factory is not cached, so the next read tries to
                    // manufacture again.
                    if (returnInstance != null)
                    {
                        m_objects[ArchiveFoldersSchemaName] = returnInstance;
                        // The new collection is recorded and registered with this object under the
                        // same schema name used by the setter.
                        SubscribeToChildObject(ArchiveFoldersSchemaName, returnInstance);
                    }

                    return returnInstance; 
                }
            }
            // Accepts null to clear the child, or a collection that is not already owned.
            set
            {
                // A collection whose IsOwned is true is rejected before any event or state change.
                if ( value != null && value.IsOwned )
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();

                object currentValue;
                System.Boolean isNull = false;

                // currentValue stays null when nothing is stored. The isNull flag from
                // IsObjectNull takes the place that isDefault has in the scalar setters.
                m_objects.TryGetValue(ArchiveFoldersSchemaName, out currentValue);
                isNull = IsObjectNull( ArchiveFoldersSchemaName );
                PropertyArgs args = new PropertyArgs( this, ArchiveFoldersSchemaName, true, value, currentValue, isNull );

                // Changing handlers still see the old collection in m_objects and still
                // subscribed.
                OnChanging( this, args );
                // The old child is unsubscribed before it is replaced, so it is no longer tied to
                // this object.
                if (currentValue != null)
                    UnsubscribeFromChildObject(ArchiveFoldersSchemaName);

                m_objects[ArchiveFoldersSchemaName] = value;
                // Assigning null removes the key rather than keeping a null entry. A later read of
                // the getter therefore manufactures a new collection: setting ArchiveFolders =
                // null and then reading it returns a fresh instance, not null.
                if (value == null)
                    m_objects.Remove(ArchiveFoldersSchemaName);

                // The new child is subscribed before the after-events, so Changed handlers see it
                // already wired in.
                if (value != null)
                    SubscribeToChildObject(ArchiveFoldersSchemaName, value);

                // Same transaction handling as the scalar setters: Commit on success, Undo for a
                // business-rule violation, Rollback for anything else, then rethrow.
                var trans = TransactionManager;
                
                try
                {
                    if(trans != null)
                    {
                        trans.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.After;
                    OnChanged(this, args);
                    OnPropertyChanged(ArchiveFoldersSchemaName);

                    if(trans != null)
                    {
                        trans.Commit();                
                    }
                }
                catch(Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(trans != null)
                        {
                            trans.Undo();
                        }
                    }
                    else
                    {
                        if(trans != null)
                        {
                            trans.Rollback();
                        }					
                    }

                    throw e;
                }
            }
        }
        #endregion ArchiveFolders
        #endregion

        /// <summary>
        /// Formats the object as its Xml text from the base class, so string conversion shows the
        /// serialized form.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
        }

        /// <summary>
        /// Static copy of the schema class name, usable without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ArchivingSettings";
    }
}
