/*
 * Stores overridable message dialog settings (captions, banners, bodies, widths and heights) as
 * named attributes of an object-model object, falling back to defaults declared in a generated
 * static schema. Every getter reads the per-instance attribute dictionary first, then the static
 * schema default, and throws when neither holds the attribute. Every setter works out the previous
 * or default value and raises a changing notification. It then writes the dictionary and raises
 * changed and property-changed notifications inside a transaction whenever a transaction manager
 * is present. A failure during that phase is undone or rolled back depending on the exception type
 * and then passed on to the caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;

namespace AM
{
    /// <summary>
    /// Provides a set of overridable messaging settings
    /// </summary>
    public partial class MessageSettings : AomObject
    {
        /// <summary>
        /// The width of the evision message dialogs
        /// </summary>
        [AomXmlAttribute]
        public int AccessDeniedMessageWidth
        {
            // Resolution order is instance value, then schema default, then failure. A value
            // written by the setter wins over the schema default because the dictionary is checked
            // first.
            get
            {
                // The instance dictionary is keyed by the schema-name constant, whereas the static
                // schema lookup below uses a fully qualified literal string. Renaming one without
                // the other changes which key each lookup uses.
                if (m_attributes.TryGetValue(AccessDeniedMessageWidthSchemaName, out object value))
                {
                    // Convert.ToInt32 accepts whatever boxed type the dictionary holds: an int
                    // passes through, a string such as "480" parses to 480, a double 2.5 rounds to
                    // even giving 2, and a null entry gives 0. A non-numeric string throws
                    // FormatException.
                    return Convert.ToInt32(value);
                }
                // Reached only when this instance has no stored value, for example on a freshly
                // created object whose setter has not been called.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageWidth", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    // The schema default is converted the same way as a stored value, so a default
                    // declared as text or as another numeric type still yields an int.
                    return Convert.ToInt32(staticValue.Default);
                }
                // Reading fails on every call while the static schema lacks this name. The setter
                // does not treat that case as an error, so writes still succeed.
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // This becomes the value reported to listeners as the previous one. When nothing
                // is stored and no schema default exists, it stays null.
                object oldValue = null;
                // True only when the previous value reported is the schema default rather than a
                // stored value.
                var defaultVal = false;
                // The schema lookup runs only when TryGetValue fails, because of the short-circuit
                // &&. Example: a first write of 600 with a schema default of 400 reports old 400
                // with the flag true, and a later write of 800 reports old 600 with the flag
                // false.
                if (!m_attributes.TryGetValue(AccessDeniedMessageWidthSchemaName, out oldValue)
                    // ReSharper disable once RedundantCheckBeforeAssignment
                    && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageWidth", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    // The default is converted to int so listeners see the same type the getter
                    // would have returned for it.
                    oldValue = Convert.ToInt32(staticValue.Default);
                    defaultVal = true;
                }
                // The same args instance is passed to both the changing and the changed
                // notifications, so anything a changing handler sets on it is still there when the
                // changed handlers run.
                var args = new PropertyArgs(this, AccessDeniedMessageWidthSchemaName, true, value, oldValue,defaultVal);
                // OnChanging runs outside the try block and before the write. An exception from it
                // leaves the dictionary untouched and starts no transaction.
                OnChanging(this, args);
                // The write happens before any transaction begins, so the getter already returns
                // the new value while the changed handlers run.
                m_attributes[AccessDeniedMessageWidthSchemaName] = value;
                // The manager is read once so that the same instance begins, commits, undoes or
                // rolls back. When it is null, the notifications still fire but no transaction is
                // used.
                var tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();
                    // The type is switched to Update only after OnChanging. Changing handlers see
                    // whatever type the PropertyArgs constructor assigned, and changed handlers
                    // see Update.
                    args.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, args);
                    // Raised after OnChanged and before Commit, so an exception from
                    // OnPropertyChanged also sends control to the Undo or Rollback path.
                    OnPropertyChanged(AccessDeniedMessageWidthSchemaName);
                    // Commit is reached only when both notifications complete without throwing.
                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    // Business rule violations are told apart from other failures: they are
                    // handled by Undo, while every other exception type goes through Rollback.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    // The exception is passed on in both branches, so the setter does not swallow
                    // a failure.
                    throw e;
                }
            }
        }
        /// <summary>
        /// The caption of the evision unrecognised application message
        /// </summary>
        [AomXmlAttribute]
        public string AccessRestrictedMessageCaption
        {
            // Same resolution as the width getter, but values pass through Convert.ToString
            // instead of an integer conversion, so any stored object type is turned into text.
            get
            {
                if (m_attributes.TryGetValue(AccessRestrictedMessageCaptionSchemaName, out object value))
                {
                    // A number stored under this key, such as 12, comes back as the text "12"; no
                    // parsing takes place on this path.
                    return Convert.ToString(value);
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageCaption", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    return Convert.ToString(staticValue.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue = null;
                var defaultVal = false;
                // The caption setter follows the same sequence: an absent stored value with a
                // schema default marks the change as replacing a default.
                if (!m_attributes.TryGetValue(AccessRestrictedMessageCaptionSchemaName, out oldValue)
                    // ReSharper disable once RedundantCheckBeforeAssignment
                    && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageCaption", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    oldValue = Convert.ToString(staticValue.Default);
                    defaultVal = true;
                }
                // Assigning null stores a null entry rather than removing the key. Later reads
                // then return the converted null and no longer fall back to the schema default.
                var args = new PropertyArgs(this, AccessRestrictedMessageCaptionSchemaName, true, value, oldValue,defaultVal);
                OnChanging(this, args);
                m_attributes[AccessRestrictedMessageCaptionSchemaName] = value;
                var tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, args);
                    OnPropertyChanged(AccessRestrictedMessageCaptionSchemaName);
                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        /// <summary>
        /// The banner of the evision unrecognised application blocked message
        /// </summary>
        [AomXmlAttribute]
        public string AccessRestrictedMessageBanner
        {
            get
            {
                // Banner text is looked up under its own schema-name key, independent of the
                // caption and body entries.
                if (m_attributes.TryGetValue(AccessRestrictedMessageBannerSchemaName, out object value))
                {
                    return Convert.ToString(value);
                }
                // Absent stored text falls back to the banner default declared in the static
                // schema.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageBanner", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    return Convert.ToString(staticValue.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue = null;
                var defaultVal = false;
                if (!m_attributes.TryGetValue(AccessRestrictedMessageBannerSchemaName, out oldValue)
                    // ReSharper disable once RedundantCheckBeforeAssignment
                    && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageBanner", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    oldValue = Convert.ToString(staticValue.Default);
                    defaultVal = true;
                }
                var args = new PropertyArgs(this, AccessRestrictedMessageBannerSchemaName, true, value, oldValue,defaultVal);
                // Listeners hear about the banner change before it is written; a changing handler
                // that throws cancels the write.
                OnChanging(this, args);
                m_attributes[AccessRestrictedMessageBannerSchemaName] = value;
                var tm = TransactionManager;
                try
                {
                    // Begin is attempted inside the try, so an exception from BeginTransaction is
                    // handled by the same Undo or Rollback path.
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, args);
                    OnPropertyChanged(AccessRestrictedMessageBannerSchemaName);
                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    // Rethrown after cleanup, so the caller of the banner setter sees the original
                    // exception type.
                    throw e;
                }
            }
        }
        /// <summary>
        /// The message of the evision unrecognised application blocked message
        /// </summary>
        [AomXmlAttribute]
        public string AccessRestrictedMessageBody
        {
            get
            {
                // Body text is read with the same instance-first, schema-second precedence.
                if (m_attributes.TryGetValue(AccessRestrictedMessageBodySchemaName, out object value))
                {
                    return Convert.ToString(value);
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageBody", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    return Convert.ToString(staticValue.Default);
                }
                // Only the getter throws for a missing schema entry; the setter uses the schema
                // solely for the optional old-value lookup.
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue = null;
                var defaultVal = false;
                if (!m_attributes.TryGetValue(AccessRestrictedMessageBodySchemaName, out oldValue)
                    // ReSharper disable once RedundantCheckBeforeAssignment
                    && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageBody", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    oldValue = Convert.ToString(staticValue.Default);
                    defaultVal = true;
                }
                var args = new PropertyArgs(this, AccessRestrictedMessageBodySchemaName, true, value, oldValue,defaultVal);
                OnChanging(this, args);
                // From here on, the getter returns the new body, even while changed handlers are
                // still running.
                m_attributes[AccessRestrictedMessageBodySchemaName] = value;
                var tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, args);
                    // The property-changed notification is raised with the schema-name key, the
                    // same key that indexes the dictionary.
                    OnPropertyChanged(AccessRestrictedMessageBodySchemaName);
                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        /// <summary>
        /// The height of the evision 
        /// </summary>
        [AomXmlAttribute]
        public int AccessRestrictedMessageHeight
        {
            get
            {
                // Height resolves like the widths: a stored value goes through Convert.ToInt32, so
                // stored text must be numeric.
                if (m_attributes.TryGetValue(AccessRestrictedMessageHeightSchemaName, out object value))
                {
                    return Convert.ToInt32(value);
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageHeight", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    return Convert.ToInt32(staticValue.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue = null;
                var defaultVal = false;
                // On a first write, the old value becomes the schema height default. If the schema
                // lacks this name too, it stays null and the flag stays false.
                if (!m_attributes.TryGetValue(AccessRestrictedMessageHeightSchemaName, out oldValue)
                    // ReSharper disable once RedundantCheckBeforeAssignment
                    && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageHeight", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    oldValue = Convert.ToInt32(staticValue.Default);
                    defaultVal = true;
                }
                var args = new PropertyArgs(this, AccessRestrictedMessageHeightSchemaName, true, value, oldValue,defaultVal);
                OnChanging(this, args);
                // The int is stored boxed under the height key, and reading it back through
                // Convert.ToInt32 returns it unchanged.
                m_attributes[AccessRestrictedMessageHeightSchemaName] = value;
                var tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, args);
                    OnPropertyChanged(AccessRestrictedMessageHeightSchemaName);
                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        /// <summary>
        /// The width of the evision  dialog
        /// </summary>
        [AomXmlAttribute]
        public int AccessRestrictedMessageWidth
        {
            get
            {
                // A stored width such as 640 is returned unchanged, but a stored long beyond the
                // int range makes Convert.ToInt32 throw OverflowException.
                if (m_attributes.TryGetValue(AccessRestrictedMessageWidthSchemaName, out object value))
                {
                    return Convert.ToInt32(value);
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageWidth", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    return Convert.ToInt32(staticValue.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue = null;
                var defaultVal = false;
                if (!m_attributes.TryGetValue(AccessRestrictedMessageWidthSchemaName, out oldValue)
                    // ReSharper disable once RedundantCheckBeforeAssignment
                    && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageWidth", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    // Converted to int so that the old and new values in the args have the same
                    // type.
                    oldValue = Convert.ToInt32(staticValue.Default);
                    defaultVal = true;
                }
                var args = new PropertyArgs(this, AccessRestrictedMessageWidthSchemaName, true, value, oldValue,defaultVal);
                OnChanging(this, args);
                m_attributes[AccessRestrictedMessageWidthSchemaName] = value;
                var tm = TransactionManager;
                try
                {
                    // Without a transaction manager this line does nothing, and the changed
                    // notifications run outside any transaction.
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, args);
                    OnPropertyChanged(AccessRestrictedMessageWidthSchemaName);
                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    // Rule violations raised by handlers lead to Undo; any other exception,
                    // including a conversion failure inside a handler, leads to Rollback.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        /// <summary>
        /// The caption of the environment block message
        /// </summary>
        [AomXmlAttribute]
        public string ApplicationLimitsExceededMessageCaption
        {
            get
            {
                // The limits-exceeded caption is resolved the same way: stored text first, schema
                // default second.
                if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageCaptionSchemaName, out object value))
                {
                    return Convert.ToString(value);
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    return Convert.ToString(staticValue.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue = null;
                var defaultVal = false;
                if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageCaptionSchemaName, out oldValue)
                    // ReSharper disable once RedundantCheckBeforeAssignment
                    && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    oldValue = Convert.ToString(staticValue.Default);
                    defaultVal = true;
                }
                // The third constructor argument is true here, as it is in every setter in this
                // class.
                var args = new PropertyArgs(this, ApplicationLimitsExceededMessageCaptionSchemaName, true, value, oldValue,defaultVal);
                OnChanging(this, args);
                m_attributes[ApplicationLimitsExceededMessageCaptionSchemaName] = value;
                var tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, args);
                    OnPropertyChanged(ApplicationLimitsExceededMessageCaptionSchemaName);
                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        /// <summary>
        /// The banner of the environment block message
        /// </summary>
        [AomXmlAttribute]
        public string ApplicationLimitsExceededMessageBanner
        {
            get
            {
                if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageBannerSchemaName, out object value))
                {
                    return Convert.ToString(value);
                }
                // Consulted only when this instance holds no banner of its own; the default is
                // read from the schema on each call, not copied into the dictionary.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBanner", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    return Convert.ToString(staticValue.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue = null;
                var defaultVal = false;
                if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageBannerSchemaName, out oldValue)
                    // ReSharper disable once RedundantCheckBeforeAssignment
                    && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBanner", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    oldValue = Convert.ToString(staticValue.Default);
                    defaultVal = true;
                }
                var args = new PropertyArgs(this, ApplicationLimitsExceededMessageBannerSchemaName, true, value, oldValue,defaultVal);
                OnChanging(this, args);
                // Overwrites any earlier stored banner, because the dictionary keeps one value per
                // key.
                m_attributes[ApplicationLimitsExceededMessageBannerSchemaName] = value;
                var tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, args);
                    OnPropertyChanged(ApplicationLimitsExceededMessageBannerSchemaName);
                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        /// <summary>
        /// The message of the environment block message
        /// </summary>
        [AomXmlAttribute]
        public string ApplicationLimitsExceededMessageBody
        {
            get
            {
                if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageBodySchemaName, out object value))
                {
                    // A stored body of any type comes back as text via Convert.ToString.
                    return Convert.ToString(value);
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBody", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    return Convert.ToString(staticValue.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue = null;
                var defaultVal = false;
                if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageBodySchemaName, out oldValue)
                    // ReSharper disable once RedundantCheckBeforeAssignment
                    && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBody", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    oldValue = Convert.ToString(staticValue.Default);
                    defaultVal = true;
                }
                var args = new PropertyArgs(this, ApplicationLimitsExceededMessageBodySchemaName, true, value, oldValue,defaultVal);
                OnChanging(this, args);
                m_attributes[ApplicationLimitsExceededMessageBodySchemaName] = value;
                var tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, args);
                    OnPropertyChanged(ApplicationLimitsExceededMessageBodySchemaName);
                    // If Commit itself throws, the catch block still runs Undo or Rollback and
                    // then rethrows.
                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        /// <summary>
        /// The height of the environment block message
        /// </summary>
        [AomXmlAttribute]
        public int ApplicationLimitsExceededMessageHeight
        {
            get
            {
                // A stored height of 300 returns 300; without a stored value, the schema default
                // is used.
                if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageHeightSchemaName, out object value))
                {
                    return Convert.ToInt32(value);
                }
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageHeight", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    return Convert.ToInt32(staticValue.Default);
                }
                // Unlike the setter, which proceeds with a null old value, the getter treats a
                // missing schema entry as an error.
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue = null;
                var defaultVal = false;
                if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageHeightSchemaName, out oldValue)
                    // ReSharper disable once RedundantCheckBeforeAssignment
                    && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageHeight", out ValroTro.Aom.Schema.Structures.AomAttribute staticValue))
                {
                    oldValue = Convert.ToInt32(staticValue.Default);
                    defaultVal = true;
                }
                var args = new PropertyArgs(this, ApplicationLimitsExceededMessageHeightSchemaName, true, value, oldValue,defaultVal);
                OnChanging(this, args);
                m_attributes[ApplicationLimitsExceededMessageHeightSchemaName] = value;
                var tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, args);
                    OnPropertyChanged(ApplicationLimitsExceededMessageHeightSchemaName);
                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        // Undo handles rule violations raised while the height change
                        // notifications ran.
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        // Rollback handles every other failure, whether from the notifications or
                        // from the transaction manager itself.
                        if (tm != null) tm.Rollback();
                    }
                    // The failure propagates to the caller only after the transaction has been
                    // undone or rolled back.
                    throw e;
                }
            }
        }
    }
}
