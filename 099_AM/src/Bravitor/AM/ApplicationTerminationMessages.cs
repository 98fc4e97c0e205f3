/*
 * Holds the caption, body, height and width of the warning and terminate messages for three cases
 * (config applied, IP address changed, connecting device changed), 24 attributes in all, on an Aom
 * object. A getter reads the inherited m_attributes store under a short schema name and, when
 * nothing is stored, falls back to the default kept in AMSchema.Definition.Static under the fully
 * qualified name. A setter captures the old or default value, raises OnChanging, stores the new
 * value, then raises OnChanged and OnPropertyChanged inside a TransactionManager transaction.
 * Instances come from ManufactureInstance, which can hand creation to a configured subclass.
 */
namespace Bravitor.AM
{
    using System;
    using System.Reflection;
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Transactions;
    
    /// <summary>
    /// Serializable and AomXmlClass mark the type for serialization, and the FullyQualifiedName
    /// given here matches the schema class name that AomSchemaClassName and
    /// AomStaticSchemaClassName report further down. Every attribute key the getters and setters
    /// look up in the static schema starts with this same "AM.ApplicationTerminationMessages."
    /// prefix. Renaming the class in one of these places and not in the others would leave the
    /// lookups and the serialized name out of step.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.ApplicationTerminationMessages")]
    public class ApplicationTerminationMessages : AomObject
    {
        /// <summary>
        /// Shared by every caller in the process. Together with SubClassName, it redirects
        /// ManufactureInstance to a subclass. Leaving it null keeps the base class as the type that
        /// gets created.
        /// </summary>
        public static Assembly SubClassAssembly;
        /// <summary>
        /// The type name looked up in SubClassAssembly. Null or empty turns the redirection off
        /// even when an assembly is set, because ManufactureInstance checks all three conditions
        /// before it uses reflection.
        /// </summary>
        public static string SubClassName;
        /// <summary>
        /// Protected, so outside code cannot call new on this type and has to go through
        /// ManufactureInstance, which also runs Reset. Subclasses can still chain to this
        /// constructor from their own.
        /// </summary>
        protected ApplicationTerminationMessages() {}

        /// <summary>
        /// Chooses how the instance is built, then checks the result and resets it. With
        /// SubClassAssembly set and SubClassName set to, say, "X.Sub", it calls X.Sub's own static
        /// ManufactureInstance. With either one unset, it runs the protected constructor of this
        /// class.
        /// </summary>
        public static ApplicationTerminationMessages ManufactureInstance()
        {
            ApplicationTerminationMessages rtnObject = null;
            // All three tests must pass. A non-null but empty SubClassName counts as unset, so the
            // plain constructor path runs instead of reflection.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
            {
                // Resolves the configured name inside the configured assembly. The name must be
                // one that Assembly.GetType accepts, namely a namespace-qualified type name.
                Type sct = SubClassAssembly.GetType(SubClassName);
                // InvokeMember with BindingFlags.InvokeMethod, a null target and no arguments
                // calls a parameterless method named ManufactureInstance on the type. The "as"
                // cast yields null when the returned object is not an
                // ApplicationTerminationMessages, and the check below turns that null into an
                // exception.
                rtnObject = sct.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as ApplicationTerminationMessages;
            }
            else
            {
                // The default path. Any value a getter then returns comes from the schema defaults
                // until a setter stores something.
                rtnObject = new ApplicationTerminationMessages();
            }
            // This check matters only on the reflection path, because the constructor never yields
            // null. It catches a subclass factory that returns null or an object of an unrelated
            // type.
            if (rtnObject == null)
            {
                // Couldn't create an instance of type AM.ApplicationTerminationMessages
                throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationMessages");
            }
            // Reset runs on both creation paths, including the object a subclass factory already
            // built, so each returned instance has passed through it once more before reaching the
            // caller.
            rtnObject.Reset();
            return rtnObject;
        }

        /// <summary>
        /// The Category attribute groups this property under "Aom Schema Definition" when the
        /// object is shown in a PropertyGrid.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Returns the literal string, not the AomStaticSchemaClassName field, so assigning to
            // that public static field does not change what this property reports.
            get { return "AM.ApplicationTerminationMessages"; }
        }
        
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // Every instance reports the same shared AMSchema.Definition object. The static part
            // of that definition is also where each getter and setter below finds its attribute
            // defaults.
            get { return AMSchema.Definition; }
        }
        
        /// <summary>
        /// The short key used inside m_attributes. It differs from the fully qualified key used for
        /// the schema default, so both strings have to be kept in step when an attribute is
        /// renamed.
        /// </summary>
        public const string ConfigAppliedWarningMessageCaptionSchemaName = "ConfigAppliedWarningMessageCaption";

        /// <summary>
        /// AomXmlAttribute marks the property for the Aom XML serializer. The value it reads is the
        /// result of this getter, which may be a schema default that was never stored.
        /// </summary>
        [AomXmlAttribute()]
        public string ConfigAppliedWarningMessageCaption
        {
            // Resolution order is stored value, then schema default, then exception. A read never
            // writes to m_attributes, so the default is looked up again on every read until a
            // setter stores a value.
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConfigAppliedWarningMessageCaptionSchemaName, out retobj))
                {
                    // Convert.ToString on a stored null returns an empty string, so after the
                    // setter is called with null this getter returns "" rather than null.
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    // The static schema is keyed by the class name plus the attribute name, not by
                    // the short constant used for m_attributes.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption", out attr))
                    {
                        // A null default also comes back as an empty string here.
                        return  Convert.ToString(attr.Default);
                    }
                    // Reached only when neither the instance nor the static schema knows the
                    // attribute. The setter handles that same case without throwing.
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            // Order matters: old value, then OnChanging, then the store, then the transaction with
            // OnChanged, OnPropertyChanged and Commit. An exception thrown by an OnChanging
            // handler leaves the stored value untouched and starts no transaction.
            set{
                object tempObj;
                // Becomes true only when the old value had to come from the schema default, which
                // tells event handlers that the attribute was never stored on this instance.
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConfigAppliedWarningMessageCaptionSchemaName, out tempObj)){
                    // Runs only when nothing is stored yet. If the schema has no entry either,
                    // tempObj stays null and useDefault stays false, so the event reports no
                    // previous value instead of throwing as the getter does.
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption", out attr))
                    {
                        // A default is converted before it reaches the event, while a stored old
                        // value is passed on as it is. A null default therefore shows up in the
                        // event as "" rather than null.
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                // The arguments are, in order: source object, attribute name, the attribute flag
                // set to true, the new value, the previous value and useDefault. The same args
                // object later carries the Modify action into OnChanged.
                PropertyArgs eventArgs = new PropertyArgs( this, ConfigAppliedWarningMessageCaptionSchemaName, /* attribute */ true, value, tempObj, useDefault );
                // Raised before m_attributes changes, so handlers still see the old value through
                // the getter.
                OnChanging( this, eventArgs );
                // Assigning through the indexer adds the key or replaces the existing value.
                // Setting the same value twice still raises every event and runs a transaction.
                m_attributes[ConfigAppliedWarningMessageCaptionSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                // The store above is outside this block. If a commit fails, nothing in the setter
                // itself rewrites m_attributes, so any restoring of the old value is left to Undo
                // or Rollback.
                try
                {
                    // With no TransactionManager, all the manager calls are skipped: the events
                    // still fire, but a failure is only rethrown, with nothing undone or rolled
                    // back.
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    // OnChanged sees the Modify action set just above, so handlers receive the new
                    // value, the old value and the action together.
                    OnChanged(this,eventArgs);
                    // Raised with the short schema name, so property-change listeners see the
                    // m_attributes key and not the fully qualified schema key.
                    OnPropertyChanged(ConfigAppliedWarningMessageCaptionSchemaName);
                    // Commit is reached only when both change notifications return without
                    // throwing.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    // A business rule violation leads to Undo. Any other exception, including a
                    // failing Commit, leads to Rollback. In both cases the exception is then
                    // rethrown to the caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        // Rollback is the branch for every exception that is not an
                        // AomBusinessRuleViolationException.
                        if (manager != null) manager.Rollback();
                    }
                    // The caught exception is rethrown after the transaction has been handled.
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the warning body text. The body getter and setter follow the same
        /// resolution and event order as the caption above.
        /// </summary>
        public const string ConfigAppliedWarningMessageBodySchemaName = "ConfigAppliedWarningMessageBody";

        [AomXmlAttribute()]
        public string ConfigAppliedWarningMessageBody
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConfigAppliedWarningMessageBodySchemaName, out retobj))
                {
                    // A value stored as a non-string object is converted on read. For example, if
                    // 42 were stored through the base store, this getter would return "42".
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody", out attr))
                    {
                        // Returned as the body whenever m_attributes has no entry for it. A
                        // freshly made instance therefore shows the schema default until the first
                        // set.
                        return  Convert.ToString(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConfigAppliedWarningMessageBodySchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody", out attr))
                    {
                        // The schema default is converted to a string here, so it compares like
                        // the value that will replace it.
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                // The previous value passed here is either the raw stored object or the converted
                // default. useDefault tells handlers which of the two it is.
                PropertyArgs eventArgs = new PropertyArgs( this, ConfigAppliedWarningMessageBodySchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                // After this store the getter stops consulting the schema default for the body,
                // even when the stored value equals that default.
                m_attributes[ConfigAppliedWarningMessageBodySchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConfigAppliedWarningMessageBodySchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        // A body rejected by a business rule goes through Undo rather than
                        // Rollback.
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the warning height. Unlike the text attributes, height and width values
        /// are read back through Convert.ToInt32.
        /// </summary>
        public const string ConfigAppliedWarningMessageHeightSchemaName = "ConfigAppliedWarningMessageHeight";

        [AomXmlAttribute()]
        public int ConfigAppliedWarningMessageHeight
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConfigAppliedWarningMessageHeightSchemaName, out retobj))
                {
                    // Convert.ToInt32 accepts more than a boxed int. A stored string "300" reads
                    // as 300, while a string such as "tall" throws FormatException from this
                    // getter.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight", out attr))
                    {
                        // A null schema default converts to 0, so an unset height with a null
                        // default reads as 0.
                        return   Convert.ToInt32(attr.Default);
                    }
                    // As with the text attributes, a height missing from both the instance and the
                    // schema makes a read throw.
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConfigAppliedWarningMessageHeightSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight", out attr))
                    {
                        // The default is converted to int before being boxed into tempObj, so
                        // handlers get an int old value even if the schema stores the default in
                        // another form.
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                // value is an int here, so the event carries a boxed int as its new value.
                PropertyArgs eventArgs = new PropertyArgs( this, ConfigAppliedWarningMessageHeightSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                // Stored boxed. The getter's Convert.ToInt32 unboxes it back to the same number,
                // so setting 480 reads back as 480.
                m_attributes[ConfigAppliedWarningMessageHeightSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConfigAppliedWarningMessageHeightSchemaName);
                    // A height change is committed only after OnChanged and OnPropertyChanged both
                    // return normally.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the warning width. It is paired with the height above in the same way for
        /// each of the three cases.
        /// </summary>
        public const string ConfigAppliedWarningMessageWidthSchemaName = "ConfigAppliedWarningMessageWidth";

        [AomXmlAttribute()]
        public int ConfigAppliedWarningMessageWidth
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConfigAppliedWarningMessageWidthSchemaName, out retobj))
                {
                    // A stored double would be rounded to the nearest integer, with halves going
                    // to the even one: 640.5 reads as 640 and 641.5 reads as 642.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth", out attr))
                    {
                        // The default is re-read from the schema on every call while the width is
                        // unset.
                        return   Convert.ToInt32(attr.Default);
                    }
                    // Thrown only when the width is absent from both the instance and the schema.
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConfigAppliedWarningMessageWidthSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth", out attr))
                    {
                        // Runs only on the first set for this instance, because later sets find
                        // the earlier value in m_attributes.
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                // useDefault travels with the event, so a handler can tell a first assignment
                // apart from a change to a width already stored.
                PropertyArgs eventArgs = new PropertyArgs( this, ConfigAppliedWarningMessageWidthSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[ConfigAppliedWarningMessageWidthSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    // BeginTransaction opens only after the width is already stored.
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConfigAppliedWarningMessageWidthSchemaName);
                    // Commit finalizes the width change within the manager's transaction.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        // Undo handles a width that breaks a business rule. Any other exception
                        // goes to Rollback.
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the terminate caption of the config-applied case. The terminate attributes
        /// mirror the warning attributes one for one.
        /// </summary>
        public const string ConfigAppliedTerminateMessageCaptionSchemaName = "ConfigAppliedTerminateMessageCaption";

        [AomXmlAttribute()]
        public string ConfigAppliedTerminateMessageCaption
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConfigAppliedTerminateMessageCaptionSchemaName, out retobj))
                {
                    // Returns whatever string was stored, unchanged, including an empty string.
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption", out attr))
                    {
                        return  Convert.ToString(attr.Default);
                    }
                    // This getter throws ApplicationException, whereas ManufactureInstance throws
                    // AomApplicationException, so callers catching one of them do not catch the
                    // other.
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConfigAppliedTerminateMessageCaptionSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption", out attr))
                    {
                        // A missing stored caption is treated as the schema default when building
                        // the event.
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, ConfigAppliedTerminateMessageCaptionSchemaName, /* attribute */ true, value, tempObj, useDefault );
                // Handlers of OnChanging can stop the change by throwing, since the store follows
                // on the next line.
                OnChanging( this, eventArgs );
                m_attributes[ConfigAppliedTerminateMessageCaptionSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    // The transaction covers only the notifications and the commit, not the
                    // dictionary write above it.
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConfigAppliedTerminateMessageCaptionSchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        // A caption rejected by a business rule goes through Undo.
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the config-applied terminate body.
        /// </summary>
        public const string ConfigAppliedTerminateMessageBodySchemaName = "ConfigAppliedTerminateMessageBody";

        [AomXmlAttribute()]
        public string ConfigAppliedTerminateMessageBody
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConfigAppliedTerminateMessageBodySchemaName, out retobj))
                {
                    // A stored null reads back as "", so callers cannot tell an explicitly cleared
                    // body from an empty one.
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody", out attr))
                    {
                        // Used until the first assignment to this body.
                        return  Convert.ToString(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConfigAppliedTerminateMessageBodySchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody", out attr))
                    {
                        // Converting the default means the event's previous value is never null
                        // when the schema supplied one, even if that default is null.
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, ConfigAppliedTerminateMessageBodySchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                // From here on, reads return this stored body.
                m_attributes[ConfigAppliedTerminateMessageBodySchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConfigAppliedTerminateMessageBodySchemaName);
                    // Commit is skipped when the manager is null, in which case the store above
                    // simply stands.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        // Same split as the other setters: Undo for a business rule violation,
                        // otherwise Rollback.
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the config-applied terminate height.
        /// </summary>
        public const string ConfigAppliedTerminateMessageHeightSchemaName = "ConfigAppliedTerminateMessageHeight";

        [AomXmlAttribute()]
        public int ConfigAppliedTerminateMessageHeight
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConfigAppliedTerminateMessageHeightSchemaName, out retobj))
                {
                    // Values too large for an int throw OverflowException here. For example, a
                    // stored long of 3000000000 cannot be read.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight", out attr))
                    {
                        // A default stored as the string "200" reads as 200.
                        return   Convert.ToInt32(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConfigAppliedTerminateMessageHeightSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight", out attr))
                    {
                        // The old value is reported as an int default only while the height has
                        // never been set on this instance.
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, ConfigAppliedTerminateMessageHeightSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                // Each call stores again and notifies again, even when the height is unchanged.
                m_attributes[ConfigAppliedTerminateMessageHeightSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConfigAppliedTerminateMessageHeightSchemaName);
                    // The height change is committed after the notifications succeed.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        // Undo runs for a business rule failure. A failure of any other kind goes
                        // to Rollback.
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the config-applied terminate width.
        /// </summary>
        public const string ConfigAppliedTerminateMessageWidthSchemaName = "ConfigAppliedTerminateMessageWidth";

        [AomXmlAttribute()]
        public int ConfigAppliedTerminateMessageWidth
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConfigAppliedTerminateMessageWidthSchemaName, out retobj))
                {
                    // Stored values read back through Convert.ToInt32, so a stored bool true would
                    // read as 1.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth", out attr))
                    {
                        return   Convert.ToInt32(attr.Default);
                    }
                    // Thrown only when neither the instance nor the schema holds this width.
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConfigAppliedTerminateMessageWidthSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth", out attr))
                    {
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                // The event's new value is the boxed int passed in, and its old value is the raw
                // stored object or the converted default.
                PropertyArgs eventArgs = new PropertyArgs( this, ConfigAppliedTerminateMessageWidthSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[ConfigAppliedTerminateMessageWidthSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    // Listeners are told of the width change after the store, inside the
                    // transaction.
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConfigAppliedTerminateMessageWidthSchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    // The exception still reaches the caller after Undo or Rollback.
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the caption of the IP-address-changed warning.
        /// </summary>
        public const string IPAddressChangedWarningMessageCaptionSchemaName = "IPAddressChangedWarningMessageCaption";

        [AomXmlAttribute()]
        public string IPAddressChangedWarningMessageCaption
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(IPAddressChangedWarningMessageCaptionSchemaName, out retobj))
                {
                    // A string stored here comes back unchanged. Only non-string values are
                    // converted.
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption", out attr))
                    {
                        // Read again from the schema on each call while nothing is stored.
                        return  Convert.ToString(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(IPAddressChangedWarningMessageCaptionSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption", out attr))
                    {
                        // Used for the event only, and never written into m_attributes.
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, IPAddressChangedWarningMessageCaptionSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                // The first assignment adds the key, and later assignments overwrite it.
                m_attributes[IPAddressChangedWarningMessageCaptionSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(IPAddressChangedWarningMessageCaptionSchemaName);
                    // Commit happens only after both change notifications have run.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the IP-address-changed warning body.
        /// </summary>
        public const string IPAddressChangedWarningMessageBodySchemaName = "IPAddressChangedWarningMessageBody";

        [AomXmlAttribute()]
        public string IPAddressChangedWarningMessageBody
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(IPAddressChangedWarningMessageBodySchemaName, out retobj))
                {
                    // Returns "" for a stored null, as the other text getters do.
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody", out attr))
                    {
                        return  Convert.ToString(attr.Default);
                    }
                    // A read throws when the body has no schema entry, while a set with the same
                    // missing entry succeeds.
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(IPAddressChangedWarningMessageBodySchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody", out attr))
                    {
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                // The attribute flag is true for every property in this class, so each event
                // concerns an attribute rather than some other kind of member.
                PropertyArgs eventArgs = new PropertyArgs( this, IPAddressChangedWarningMessageBodySchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[IPAddressChangedWarningMessageBodySchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    // OnChanged runs inside the transaction, so a business rule failure raised
                    // from a handler leads to Undo.
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(IPAddressChangedWarningMessageBodySchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the IP-address-changed warning height.
        /// </summary>
        public const string IPAddressChangedWarningMessageHeightSchemaName = "IPAddressChangedWarningMessageHeight";

        [AomXmlAttribute()]
        public int IPAddressChangedWarningMessageHeight
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(IPAddressChangedWarningMessageHeightSchemaName, out retobj))
                {
                    // The stored boxed int is unboxed back to the same number.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight", out attr))
                    {
                        // A null default reads as 0.
                        return   Convert.ToInt32(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(IPAddressChangedWarningMessageHeightSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight", out attr))
                    {
                        // Converted to int, so handlers comparing old and new heights compare two
                        // ints.
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, IPAddressChangedWarningMessageHeightSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                // Stored boxed. Reads convert it back.
                m_attributes[IPAddressChangedWarningMessageHeightSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(IPAddressChangedWarningMessageHeightSchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        // Undo for a business rule violation. Any other failure leads to Rollback.
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the IP-address-changed warning width.
        /// </summary>
        public const string IPAddressChangedWarningMessageWidthSchemaName = "IPAddressChangedWarningMessageWidth";

        [AomXmlAttribute()]
        public int IPAddressChangedWarningMessageWidth
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(IPAddressChangedWarningMessageWidthSchemaName, out retobj))
                {
                    // A stored string that does not parse as a number throws FormatException on
                    // read.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth", out attr))
                    {
                        // Used whenever no width has been stored.
                        return   Convert.ToInt32(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(IPAddressChangedWarningMessageWidthSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth", out attr))
                    {
                        // Runs only until the first assignment has stored a width.
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, IPAddressChangedWarningMessageWidthSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[IPAddressChangedWarningMessageWidthSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    // With a null manager no transaction is opened, and the notifications still
                    // run.
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(IPAddressChangedWarningMessageWidthSchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the IP-address-changed terminate caption.
        /// </summary>
        public const string IPAddressChangedTerminateMessageCaptionSchemaName = "IPAddressChangedTerminateMessageCaption";

        [AomXmlAttribute()]
        public string IPAddressChangedTerminateMessageCaption
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(IPAddressChangedTerminateMessageCaptionSchemaName, out retobj))
                {
                    // A stored value is returned in preference to the schema default, even when it
                    // is an empty string.
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption", out attr))
                    {
                        return  Convert.ToString(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(IPAddressChangedTerminateMessageCaptionSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption", out attr))
                    {
                        // The default becomes the old value reported in the event.
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, IPAddressChangedTerminateMessageCaptionSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[IPAddressChangedTerminateMessageCaptionSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    // The caption has already been stored when the transaction opens.
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(IPAddressChangedTerminateMessageCaptionSchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        // Rollback runs for failures other than business rule violations.
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the IP-address-changed terminate body.
        /// </summary>
        public const string IPAddressChangedTerminateMessageBodySchemaName = "IPAddressChangedTerminateMessageBody";

        [AomXmlAttribute()]
        public string IPAddressChangedTerminateMessageBody
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(IPAddressChangedTerminateMessageBodySchemaName, out retobj))
                {
                    // Same resolution as the other text getters: stored value first, then the
                    // schema default.
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody", out attr))
                    {
                        return  Convert.ToString(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(IPAddressChangedTerminateMessageBodySchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody", out attr))
                    {
                        // A null default appears in the event as "".
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, IPAddressChangedTerminateMessageBodySchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[IPAddressChangedTerminateMessageBodySchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    // OnChanged receives the args with its action already set to Modify.
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(IPAddressChangedTerminateMessageBodySchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the IP-address-changed terminate height.
        /// </summary>
        public const string IPAddressChangedTerminateMessageHeightSchemaName = "IPAddressChangedTerminateMessageHeight";

        [AomXmlAttribute()]
        public int IPAddressChangedTerminateMessageHeight
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(IPAddressChangedTerminateMessageHeightSchemaName, out retobj))
                {
                    // A stored double 2.5 reads as 2, because Convert.ToInt32 rounds halves to the
                    // even number.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight", out attr))
                    {
                        return   Convert.ToInt32(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(IPAddressChangedTerminateMessageHeightSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight", out attr))
                    {
                        // The int default is reported as the previous height.
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, IPAddressChangedTerminateMessageHeightSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[IPAddressChangedTerminateMessageHeightSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(IPAddressChangedTerminateMessageHeightSchemaName);
                    // The height is committed after both notifications.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the IP-address-changed terminate width.
        /// </summary>
        public const string IPAddressChangedTerminateMessageWidthSchemaName = "IPAddressChangedTerminateMessageWidth";

        [AomXmlAttribute()]
        public int IPAddressChangedTerminateMessageWidth
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(IPAddressChangedTerminateMessageWidthSchemaName, out retobj))
                {
                    // The width is converted through Convert.ToInt32 on every read.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth", out attr))
                    {
                        return   Convert.ToInt32(attr.Default);
                    }
                    // Thrown only when this width is absent from both the instance and the schema.
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(IPAddressChangedTerminateMessageWidthSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth", out attr))
                    {
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, IPAddressChangedTerminateMessageWidthSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                // The width is stored before the transaction begins.
                m_attributes[IPAddressChangedTerminateMessageWidthSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(IPAddressChangedTerminateMessageWidthSchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        // Undo is used for business rule violations.
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the caption of the connecting-device-changed warning, the first of the
        /// third case's eight attributes.
        /// </summary>
        public const string ConnectingDeviceChangedWarningMessageCaptionSchemaName = "ConnectingDeviceChangedWarningMessageCaption";

        [AomXmlAttribute()]
        public string ConnectingDeviceChangedWarningMessageCaption
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageCaptionSchemaName, out retobj))
                {
                    // Returns the stored caption, or "" when null was stored.
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption", out attr))
                    {
                        return  Convert.ToString(attr.Default);
                    }
                    // Thrown only when the caption is missing from both the instance and the
                    // schema.
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageCaptionSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption", out attr))
                    {
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                // The event carries the new caption, the old caption or default, and useDefault.
                PropertyArgs eventArgs = new PropertyArgs( this, ConnectingDeviceChangedWarningMessageCaptionSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[ConnectingDeviceChangedWarningMessageCaptionSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConnectingDeviceChangedWarningMessageCaptionSchemaName);
                    // The caption change is committed after the notifications.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the connecting-device-changed warning body.
        /// </summary>
        public const string ConnectingDeviceChangedWarningMessageBodySchemaName = "ConnectingDeviceChangedWarningMessageBody";

        [AomXmlAttribute()]
        public string ConnectingDeviceChangedWarningMessageBody
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBodySchemaName, out retobj))
                {
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody", out attr))
                    {
                        // Returned until the body is first set.
                        return  Convert.ToString(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBodySchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody", out attr))
                    {
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, ConnectingDeviceChangedWarningMessageBodySchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                // Overwrites any earlier body without comparing values.
                m_attributes[ConnectingDeviceChangedWarningMessageBodySchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConnectingDeviceChangedWarningMessageBodySchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        // A business rule rejection leads to Undo.
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the connecting-device-changed warning height.
        /// </summary>
        public const string ConnectingDeviceChangedWarningMessageHeightSchemaName = "ConnectingDeviceChangedWarningMessageHeight";

        [AomXmlAttribute()]
        public int ConnectingDeviceChangedWarningMessageHeight
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageHeightSchemaName, out retobj))
                {
                    // Reads return the stored height as an int.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight", out attr))
                    {
                        return   Convert.ToInt32(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageHeightSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight", out attr))
                    {
                        // The int default serves as the previous value.
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, ConnectingDeviceChangedWarningMessageHeightSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[ConnectingDeviceChangedWarningMessageHeightSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConnectingDeviceChangedWarningMessageHeightSchemaName);
                    // The height change is committed once the notifications succeed.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the connecting-device-changed warning width.
        /// </summary>
        public const string ConnectingDeviceChangedWarningMessageWidthSchemaName = "ConnectingDeviceChangedWarningMessageWidth";

        [AomXmlAttribute()]
        public int ConnectingDeviceChangedWarningMessageWidth
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageWidthSchemaName, out retobj))
                {
                    // A stored long within int range, such as 800, reads as 800.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth", out attr))
                    {
                        return   Convert.ToInt32(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageWidthSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth", out attr))
                    {
                        // Converted before being reported as the previous width.
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, ConnectingDeviceChangedWarningMessageWidthSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[ConnectingDeviceChangedWarningMessageWidthSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConnectingDeviceChangedWarningMessageWidthSchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        // Rollback runs for non-business-rule failures.
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the connecting-device-changed terminate caption.
        /// </summary>
        public const string ConnectingDeviceChangedTerminateMessageCaptionSchemaName = "ConnectingDeviceChangedTerminateMessageCaption";

        [AomXmlAttribute()]
        public string ConnectingDeviceChangedTerminateMessageCaption
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageCaptionSchemaName, out retobj))
                {
                    // Returns the stored caption as a string.
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption", out attr))
                    {
                        return  Convert.ToString(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageCaptionSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption", out attr))
                    {
                        // The caption default is used in the event while nothing is stored.
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, ConnectingDeviceChangedTerminateMessageCaptionSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[ConnectingDeviceChangedTerminateMessageCaptionSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConnectingDeviceChangedTerminateMessageCaptionSchemaName);
                    // The caption change is committed after the notifications.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the connecting-device-changed terminate body.
        /// </summary>
        public const string ConnectingDeviceChangedTerminateMessageBodySchemaName = "ConnectingDeviceChangedTerminateMessageBody";

        [AomXmlAttribute()]
        public string ConnectingDeviceChangedTerminateMessageBody
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBodySchemaName, out retobj))
                {
                    return Convert.ToString(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody", out attr))
                    {
                        // Read from the schema while the body is unset.
                        return  Convert.ToString(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBodySchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody", out attr))
                    {
                        tempObj = Convert.ToString(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, ConnectingDeviceChangedTerminateMessageBodySchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                // After this line, reads return the new body.
                m_attributes[ConnectingDeviceChangedTerminateMessageBodySchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConnectingDeviceChangedTerminateMessageBodySchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    // The exception is passed on to the caller once the manager has handled it.
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the connecting-device-changed terminate height.
        /// </summary>
        public const string ConnectingDeviceChangedTerminateMessageHeightSchemaName = "ConnectingDeviceChangedTerminateMessageHeight";

        [AomXmlAttribute()]
        public int ConnectingDeviceChangedTerminateMessageHeight
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageHeightSchemaName, out retobj))
                {
                    // A stored non-numeric string makes this read throw.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageHeight", out attr))
                    {
                        return   Convert.ToInt32(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageHeight' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageHeightSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageHeight", out attr))
                    {
                        // The converted default becomes the previous height.
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, ConnectingDeviceChangedTerminateMessageHeightSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[ConnectingDeviceChangedTerminateMessageHeightSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConnectingDeviceChangedTerminateMessageHeightSchemaName);
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        // Undo runs for a business rule violation.
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Short key for the connecting-device-changed terminate width, the last of the 24
        /// attributes.
        /// </summary>
        public const string ConnectingDeviceChangedTerminateMessageWidthSchemaName = "ConnectingDeviceChangedTerminateMessageWidth";

        [AomXmlAttribute()]
        public int ConnectingDeviceChangedTerminateMessageWidth
        {
            get {
                object retobj;
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageWidthSchemaName, out retobj))
                {
                    // The width is converted through Convert.ToInt32 on every read.
                    return Convert.ToInt32(retobj);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth", out attr))
                    {
                        return   Convert.ToInt32(attr.Default);
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                }
            }
            set{
                object tempObj;
                bool useDefault = false;
                // Fire the OnChanging event
                if(!m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageWidthSchemaName, out tempObj)){
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth", out attr))
                    {
                        // Used only until the first assignment.
                        tempObj = Convert.ToInt32(attr.Default);
                        useDefault = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs( this, ConnectingDeviceChangedTerminateMessageWidthSchemaName, /* attribute */ true, value, tempObj, useDefault );
                OnChanging( this, eventArgs );
                m_attributes[ConnectingDeviceChangedTerminateMessageWidthSchemaName] = value;
                //Set the TransactionManager for this object into Transaction state
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null) manager.BeginTransaction();
                    // Fire the OnChanged event for 'this' object instance 
                    eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this,eventArgs);
                    OnPropertyChanged(ConnectingDeviceChangedTerminateMessageWidthSchemaName);
                    // Commit ends the width change when the notifications succeed.
                    if (manager != null) manager.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns the Xml property of the base class, so the string form of the object is its XML
        /// serialization rather than its type name.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }

        /// <summary>
        /// Public, static and not readonly, so it can be assigned at runtime. AomSchemaClassName
        /// returns its own literal and is not affected by such an assignment.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ApplicationTerminationMessages";
    }
}
