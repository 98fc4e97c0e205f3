/*
 * Ten settings on the message settings object are exposed as typed properties: four int, one bool
 * and five string. Each value lives in the shared m_attributes dictionary under its schema-name
 * key. Each getter returns the stored value if there is one, otherwise the default from
 * AM.AMSchema.Definition.Static, and throws if neither exists. Each setter works out the previous
 * value, raises OnChanging, writes the dictionary, then raises OnChanged and OnPropertyChanged
 * inside a transaction from TransactionManager. A failure leads to Undo or Rollback and the
 * exception is rethrown.
 */
namespace AM
{
    using System;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Schema.Structures;

    public partial class MessageSettings : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>
        /// Int setting. A read never writes the schema default back into m_attributes, so the
        /// attribute stays unset until the setter runs once.
        /// </summary>
        [AomXmlAttribute()]
        public int SelfAuthorizationResponseWidth
        {
            get
            {
                // The dictionary holds the value as a boxed object. Convert.ToInt32 unboxes a
                // stored int and also accepts any other convertible type that m_attributes may
                // hold.
                object o;
                if (this.m_attributes.TryGetValue(SelfAuthorizationResponseWidthSchemaName, out o))
                {
                    return Convert.ToInt32(o);
                }
                // The fallback uses the literal fully qualified name, while the instance lookup
                // above uses the SelfAuthorizationResponseWidthSchemaName field. The two keys are
                // separate, so changing one without the other changes which lookup succeeds.
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseWidth", out AomAttribute aomAttribute))
                {
                    // A null schema default converts to 0 here rather than throwing.
                    return Convert.ToInt32(aomAttribute.Default);
                }
                // This is reached only when the instance has no stored value and the static schema
                // has no entry for the name. The getter never makes up a value in that case.
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // o ends up holding the previous value. It is the raw stored object if one exists,
                // otherwise the converted schema default. If neither exists, TryGetValue leaves o
                // null and flag stays false.
                object o;
                bool flag = false;
                // The && short-circuits, so the schema is consulted only when nothing is stored. A
                // stored value always takes precedence as the old value.
                if (!this.m_attributes.TryGetValue(SelfAuthorizationResponseWidthSchemaName, out o) && AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseWidth", out AomAttribute aomAttribute))
                {
                    o = Convert.ToInt32(aomAttribute.Default);
                    // flag records that the old value given to the event args came from the schema
                    // default rather than from this instance.
                    flag = true;
                }
                // Worked example: with nothing stored and a schema default of 200, setting 300
                // builds args with new 300, old 200 and flag true. Setting 250 afterwards gives
                // new 250, old 300 (the stored object) and flag false.
                PropertyArgs e = new PropertyArgs(this, SelfAuthorizationResponseWidthSchemaName, true, value, o, flag);
                // OnChanging runs before the write. If it throws, m_attributes is left unchanged
                // and no transaction is begun.
                this.OnChanging(this, e);
                // The indexer adds the key on the first assignment and overwrites it afterwards.
                // From here on, the getter returns this value instead of the default.
                this.m_attributes[SelfAuthorizationResponseWidthSchemaName] = value;
                // TransactionManager may be null. Each ?. call is then skipped, so the
                // notifications still run but with no begin, commit, undo or rollback.
                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    // The transaction begins after the dictionary write. Only OnChanged,
                    // OnPropertyChanged and whatever their handlers do run inside it.
                    manager?.BeginTransaction();
                    // The same args object is reused, so Changed listeners see the old and new
                    // values that Changing listeners saw. Only the action type is switched.
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, e);
                    this.OnPropertyChanged(SelfAuthorizationResponseWidthSchemaName);
                    // Commit is reached only when both notifications return without throwing.
                    manager?.Commit();
                }
                catch (Exception exception)
                {
                    // A business rule violation raised during the notifications leads to Undo; any
                    // other exception leads to Rollback. What either does with the value already
                    // written above is up to the manager.
                    if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        manager?.Undo();
                    }
                    else
                    {
                        manager?.Rollback();
                    }
                    // In both cases the exception reaches the caller after the manager has been
                    // told, so a failed set always surfaces to whoever assigned the property.
                    throw exception;
                }
            }
        }
        /// <summary>
        /// Bool setting with the same read-stored-then-default getter and notify-in-transaction
        /// setter as SelfAuthorizationResponseWidth.
        /// </summary>
        [AomXmlAttribute()]
        public bool ANACMessageBoxEnabled
        {
            get
            {
                object o;
                if (this.m_attributes.TryGetValue(ANACMessageBoxEnabledSchemaName, out o))
                {
                    // If m_attributes holds a string such as "True" or "false", Convert.ToBoolean
                    // parses it. A stored null reads as false.
                    return Convert.ToBoolean(o);
                }
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxEnabled", out AomAttribute aomAttribute))
                {
                    // A null schema default reads as false.
                    return Convert.ToBoolean(aomAttribute.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object o;
                bool flag = false;
                // When nothing is stored, the old value passed on is the default converted to
                // bool; otherwise it is the raw stored object.
                if (!this.m_attributes.TryGetValue(ANACMessageBoxEnabledSchemaName, out o) && AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxEnabled", out AomAttribute aomAttribute))
                {
                    o = Convert.ToBoolean(aomAttribute.Default);
                    flag = true;
                }
                PropertyArgs e = new PropertyArgs(this, ANACMessageBoxEnabledSchemaName, true, value, o, flag);
                // A throwing OnChanging handler cancels the assignment before the dictionary is
                // touched.
                this.OnChanging(this, e);
                // The bool is stored boxed. Later reads take the Convert.ToBoolean path above on
                // it.
                this.m_attributes[ANACMessageBoxEnabledSchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    // With a null manager this line and the matching Commit, Undo and Rollback
                    // calls do nothing.
                    manager?.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, e);
                    this.OnPropertyChanged(ANACMessageBoxEnabledSchemaName);
                    manager?.Commit();
                }
                catch (Exception exception)
                {
                    // Undo for business rule violations, Rollback for everything else. The
                    // exception is rethrown either way.
                    if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        manager?.Undo();
                    }
                    else
                    {
                        manager?.Rollback();
                    }
                    throw exception;
                }
            }
        }
        /// <summary>
        /// Int setting. It is the only property here whose setter checks a range before doing
        /// anything else.
        /// </summary>
        [AomXmlAttribute()]
        public int ANACMessageDelayBetweenMessageBoxes
        {
            get
            {
                object o;
                if (this.m_attributes.TryGetValue(ANACMessageDelayBetweenMessageBoxesSchemaName, out o))
                {
                    // Reads apply no range check. A negative value placed in m_attributes by any
                    // means other than this setter is returned as is.
                    return Convert.ToInt32(o);
                }
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes", out AomAttribute aomAttribute))
                {
                    // Schema defaults are not range-checked on read either.
                    return Convert.ToInt32(aomAttribute.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Range rule: -1 throws at once, while 0 and every positive int are accepted. No
                // upper bound is checked.
                if ((value < 0))
                {
                    // The throw comes before OnChanging, the write and the try block. A rejected
                    // value therefore raises no events, changes nothing and asks the manager for
                    // no Undo or Rollback.
                    throw new ValroTro.Aom.AomMinValueOutOfRangeException(this, ANACMessageDelayBetweenMessageBoxesSchemaName, value);
                }
                object o;
                bool flag = false;
                // The old-value lookup runs only after validation passes.
                if (!this.m_attributes.TryGetValue(ANACMessageDelayBetweenMessageBoxesSchemaName, out o) && AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes", out AomAttribute aomAttribute))
                {
                    o = Convert.ToInt32(aomAttribute.Default);
                    flag = true;
                }
                PropertyArgs e = new PropertyArgs(this, ANACMessageDelayBetweenMessageBoxesSchemaName, true, value, o, flag);
                this.OnChanging(this, e);
                // Only values that passed the check at the top reach the dictionary through this
                // setter.
                this.m_attributes[ANACMessageDelayBetweenMessageBoxesSchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    // From here on, the flow matches the other setters: Changed notification,
                    // property-changed notification, then commit.
                    manager?.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, e);
                    this.OnPropertyChanged(ANACMessageDelayBetweenMessageBoxesSchemaName);
                    manager?.Commit();
                }
                catch (Exception exception)
                {
                    // A business rule violation raised by a Changed handler gets Undo even though
                    // the value itself passed the range check.
                    if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        manager?.Undo();
                    }
                    else
                    {
                        manager?.Rollback();
                    }
                    throw exception;
                }
            }
        }
        /// <summary>
        /// String setting. Reads and writes follow the shared pattern, with conversion through
        /// Convert.ToString.
        /// </summary>
        [AomXmlAttribute()]
        public string ANACMessageBoxCaption
        {
            get
            {
                object o;
                if (this.m_attributes.TryGetValue(ANACMessageBoxCaptionSchemaName, out o))
                {
                    // Convert.ToString returns an empty string for a stored null. A null assigned
                    // through the setter therefore reads back as an empty string, not null.
                    return Convert.ToString(o);
                }
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxCaption", out AomAttribute aomAttribute))
                {
                    // A null schema default also reads as an empty string.
                    return Convert.ToString(aomAttribute.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object o;
                bool flag = false;
                // The previous value is the raw stored object if present, else the default
                // converted to string, else null with flag false.
                if (!this.m_attributes.TryGetValue(ANACMessageBoxCaptionSchemaName, out o) && AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxCaption", out AomAttribute aomAttribute))
                {
                    o = Convert.ToString(aomAttribute.Default);
                    flag = true;
                }
                PropertyArgs e = new PropertyArgs(this, ANACMessageBoxCaptionSchemaName, true, value, o, flag);
                this.OnChanging(this, e);
                // The setter has no null, empty or length check. Whatever string is assigned is
                // stored and passed to the events unchanged.
                this.m_attributes[ANACMessageBoxCaptionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    // Begin, Changed notification, property-changed notification and Commit run in
                    // this order. Reordering them would put the notifications outside the
                    // transaction.
                    manager?.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, e);
                    this.OnPropertyChanged(ANACMessageBoxCaptionSchemaName);
                    manager?.Commit();
                }
                catch (Exception exception)
                {
                    // Undo or Rollback is chosen by exception type, as in the other setters.
                    if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        manager?.Undo();
                    }
                    else
                    {
                        manager?.Rollback();
                    }
                    throw exception;
                }
            }
        }
        /// <summary>
        /// String setting handled the same way as ANACMessageBoxCaption, under its own schema-name
        /// key and schema literal.
        /// </summary>
        [AomXmlAttribute()]
        public string ANACMessageBoxBody
        {
            get
            {
                object o;
                if (this.m_attributes.TryGetValue(ANACMessageBoxBodySchemaName, out o))
                {
                    // A stored null comes back as an empty string here too.
                    return Convert.ToString(o);
                }
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxBody", out AomAttribute aomAttribute))
                {
                    return Convert.ToString(aomAttribute.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object o;
                bool flag = false;
                // The schema default is consulted only when nothing is stored, and only then is
                // flag set.
                if (!this.m_attributes.TryGetValue(ANACMessageBoxBodySchemaName, out o) && AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxBody", out AomAttribute aomAttribute))
                {
                    o = Convert.ToString(aomAttribute.Default);
                    flag = true;
                }
                PropertyArgs e = new PropertyArgs(this, ANACMessageBoxBodySchemaName, true, value, o, flag);
                this.OnChanging(this, e);
                // The indexer replaces any earlier value for this key. The dictionary keeps no
                // history of earlier values.
                this.m_attributes[ANACMessageBoxBodySchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    manager?.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, e);
                    // OnPropertyChanged receives the schema-name field, not the fully qualified
                    // literal used for the schema lookup.
                    this.OnPropertyChanged(ANACMessageBoxBodySchemaName);
                    manager?.Commit();
                }
                catch (Exception exception)
                {
                    // A non-rule exception from a handler takes the Rollback branch.
                    if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        manager?.Undo();
                    }
                    else
                    {
                        manager?.Rollback();
                    }
                    throw exception;
                }
            }
        }
        /// <summary>
        /// Int setting. Unlike ANACMessageDelayBetweenMessageBoxes, its setter has no range check,
        /// so zero and negative values are stored.
        /// </summary>
        [AomXmlAttribute()]
        public int ANACMessageBoxHeight
        {
            get
            {
                object o;
                if (this.m_attributes.TryGetValue(ANACMessageBoxHeightSchemaName, out o))
                {
                    return Convert.ToInt32(o);
                }
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxHeight", out AomAttribute aomAttribute))
                {
                    // A null schema default reads as 0.
                    return Convert.ToInt32(aomAttribute.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object o;
                bool flag = false;
                // With nothing stored and no schema entry, o stays null and flag false. Event args
                // then get a null old value while the getter for the same state would throw.
                if (!this.m_attributes.TryGetValue(ANACMessageBoxHeightSchemaName, out o) && AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxHeight", out AomAttribute aomAttribute))
                {
                    o = Convert.ToInt32(aomAttribute.Default);
                    flag = true;
                }
                PropertyArgs e = new PropertyArgs(this, ANACMessageBoxHeightSchemaName, true, value, o, flag);
                this.OnChanging(this, e);
                // Stored even if it is negative.
                this.m_attributes[ANACMessageBoxHeightSchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    manager?.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, e);
                    this.OnPropertyChanged(ANACMessageBoxHeightSchemaName);
                    // Commit only after both notifications succeed.
                    manager?.Commit();
                }
                catch (Exception exception)
                {
                    if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        manager?.Undo();
                    }
                    else
                    {
                        manager?.Rollback();
                    }
                    throw exception;
                }
            }
        }
        /// <summary>
        /// Int setting with the same unchecked setter as ANACMessageBoxHeight.
        /// </summary>
        [AomXmlAttribute()]
        public int ANACMessageBoxWidth
        {
            get
            {
                object o;
                if (this.m_attributes.TryGetValue(ANACMessageBoxWidthSchemaName, out o))
                {
                    // A stored value always wins over the schema default, whatever its size.
                    return Convert.ToInt32(o);
                }
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxWidth", out AomAttribute aomAttribute))
                {
                    return Convert.ToInt32(aomAttribute.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object o;
                bool flag = false;
                if (!this.m_attributes.TryGetValue(ANACMessageBoxWidthSchemaName, out o) && AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxWidth", out AomAttribute aomAttribute))
                {
                    // When nothing is stored, the old value is the default converted to int. For
                    // example, a default of "640" held as a string would be passed on as the int
                    // 640.
                    o = Convert.ToInt32(aomAttribute.Default);
                    flag = true;
                }
                PropertyArgs e = new PropertyArgs(this, ANACMessageBoxWidthSchemaName, true, value, o, flag);
                this.OnChanging(this, e);
                this.m_attributes[ANACMessageBoxWidthSchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                // Any exception from the handlers lands in the catch below.
                try
                {
                    manager?.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, e);
                    this.OnPropertyChanged(ANACMessageBoxWidthSchemaName);
                    manager?.Commit();
                }
                catch (Exception exception)
                {
                    if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        manager?.Undo();
                    }
                    else
                    {
                        manager?.Rollback();
                    }
                    // The caught exception is rethrown to the caller after Undo or Rollback.
                    throw exception;
                }
            }
        }
        /// <summary>
        /// String setting following the same stored-then-default read as the other strings in this
        /// class.
        /// </summary>
        [AomXmlAttribute()]
        public string SelfElevationCaption
        {
            get
            {
                object o;
                if (this.m_attributes.TryGetValue(SelfElevationCaptionSchemaName, out o))
                {
                    return Convert.ToString(o);
                }
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationCaption", out AomAttribute aomAttribute))
                {
                    // Convert.ToString turns a non-string default into its text form, and a null
                    // default into an empty string.
                    return Convert.ToString(aomAttribute.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object o;
                bool flag = false;
                if (!this.m_attributes.TryGetValue(SelfElevationCaptionSchemaName, out o) && AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationCaption", out AomAttribute aomAttribute))
                {
                    // flag is set only in this default branch, marking the old value as the schema
                    // default.
                    o = Convert.ToString(aomAttribute.Default);
                    flag = true;
                }
                PropertyArgs e = new PropertyArgs(this, SelfElevationCaptionSchemaName, true, value, o, flag);
                // A throwing OnChanging handler leaves any previous caption in place.
                this.OnChanging(this, e);
                this.m_attributes[SelfElevationCaptionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    // Nested or outer transaction handling, if any, is up to TransactionManager;
                    // this setter only calls begin, commit, undo or rollback.
                    manager?.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, e);
                    this.OnPropertyChanged(SelfElevationCaptionSchemaName);
                    manager?.Commit();
                }
                catch (Exception exception)
                {
                    if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        manager?.Undo();
                    }
                    else
                    {
                        manager?.Rollback();
                    }
                    throw exception;
                }
            }
        }
        /// <summary>
        /// String setting, same pattern.
        /// </summary>
        [AomXmlAttribute()]
        public string SelfElevationBanner
        {
            get
            {
                object o;
                if (this.m_attributes.TryGetValue(SelfElevationBannerSchemaName, out o))
                {
                    // Reads never write back, so repeated reads of an unset banner keep returning
                    // the schema default.
                    return Convert.ToString(o);
                }
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationBanner", out AomAttribute aomAttribute))
                {
                    return Convert.ToString(aomAttribute.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object o;
                bool flag = false;
                if (!this.m_attributes.TryGetValue(SelfElevationBannerSchemaName, out o) && AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationBanner", out AomAttribute aomAttribute))
                {
                    o = Convert.ToString(aomAttribute.Default);
                    flag = true;
                }
                PropertyArgs e = new PropertyArgs(this, SelfElevationBannerSchemaName, true, value, o, flag);
                this.OnChanging(this, e);
                // After this write, the banner no longer reflects later changes to the schema
                // default.
                this.m_attributes[SelfElevationBannerSchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    manager?.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, e);
                    this.OnPropertyChanged(SelfElevationBannerSchemaName);
                    manager?.Commit();
                }
                catch (Exception exception)
                {
                    if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        // Undo for business rule violations raised while notifying.
                        manager?.Undo();
                    }
                    else
                    {
                        manager?.Rollback();
                    }
                    throw exception;
                }
            }
        }
        /// <summary>
        /// String setting, same pattern as the other strings in this class.
        /// </summary>
        [AomXmlAttribute()]
        public string SelfElevationMessage
        {
            get
            {
                object o;
                if (this.m_attributes.TryGetValue(SelfElevationMessageSchemaName, out o))
                {
                    // A stored non-string object is returned in its string form.
                    return Convert.ToString(o);
                }
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationMessage", out AomAttribute aomAttribute))
                {
                    return Convert.ToString(aomAttribute.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationMessage' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object o;
                bool flag = false;
                // A stored null counts as present: TryGetValue succeeds, so the schema default is
                // skipped and the old value passed on is null.
                if (!this.m_attributes.TryGetValue(SelfElevationMessageSchemaName, out o) && AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationMessage", out AomAttribute aomAttribute))
                {
                    o = Convert.ToString(aomAttribute.Default);
                    flag = true;
                }
                PropertyArgs e = new PropertyArgs(this, SelfElevationMessageSchemaName, true, value, o, flag);
                this.OnChanging(this, e);
                // Stored before the transaction begins, as in every setter here.
                this.m_attributes[SelfElevationMessageSchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    manager?.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, e);
                    this.OnPropertyChanged(SelfElevationMessageSchemaName);
                    // Commit ends the transaction opened above only on success.
                    manager?.Commit();
                }
                catch (Exception exception)
                {
                    if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        manager?.Undo();
                    }
                    else
                    {
                        // Rollback for any exception other than a business rule violation, then
                        // the exception is rethrown below.
                        manager?.Rollback();
                    }
                    throw exception;
                }
            }
        }
    }
}
