/*
 * Keeps a settings record of message captions and bodies, flags, two numbers, a frequency choice
 * and a nested ApplicationTerminationMessages object. Each value is stored in the base
 * m_attributes, m_enums or m_objects dictionary under a short key, and reads fall back to static
 * AMSchema defaults for keys never written. ManufactureInstance builds instances, optionally of a
 * subclass named through two static fields, and resets each one. Each setter validates where a
 * range or allowed set applies, finds the old value, raises OnChanging and stores, then raises
 * OnChanged and a property-changed notice inside an optional transaction. Only the nested-object
 * getter changes state on a read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Eltator;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using Action = ValroTro.Aom.Events.Action;

namespace Eltator.AM
{
    /// <summary>
    /// Serializable opts the type into .NET runtime serialization. The FullyQualifiedName
    /// 'AM.MessageSettings' is the same text that AomSchemaClassName returns and
    /// AomStaticSchemaClassName holds, and it is the prefix of every static schema key used below,
    /// so all of these must change together.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.MessageSettings")]
    public class MessageSettings: AomObject
    {
        #region Declarations
        /// <summary>
        /// Short keys used for storage in the base dictionaries and passed to PropertyArgs and
        /// OnPropertyChanged, so any listener that compares property names depends on this exact
        /// text. The static schema lookups do not use these constants; they use literal keys made
        /// of 'AM.MessageSettings.' plus the same name, so a rename has to touch both places.
        /// </summary>
        public const string DisplayInitialWarningMessageSchemaName = "DisplayInitialWarningMessage";
        public const string CloseApplicationSchemaName = "CloseApplication";
        public const string TerminateApplicationSchemaName = "TerminateApplication";
        public const string WaitTimeSchemaName = "WaitTime";
        public const string AccessDeniedMessageCaptionSchemaName = "AccessDeniedMessageCaption";
        public const string AccessDeniedMessageBodySchemaName = "AccessDeniedMessageBody";
        public const string ApplicationLimitsExceededMessageCaptionSchemaName = "ApplicationLimitsExceededMessageCaption";
        public const string ApplicationLimitsExceededMessageBodySchemaName = "ApplicationLimitsExceededMessageBody";
        public const string TimeLimitsWarningMessageCaptionSchemaName = "TimeLimitsWarningMessageCaption";
        public const string TimeLimitsWarningMessageBodySchemaName = "TimeLimitsWarningMessageBody";
        public const string TimeLimitsDeniedMessageCaptionSchemaName = "TimeLimitsDeniedMessageCaption";
        public const string TimeLimitsDeniedMessageBodySchemaName = "TimeLimitsDeniedMessageBody";
        public const string SelfAuthorizationMessageCaptionSchemaName = "SelfAuthorizationMessageCaption";
        public const string SelfAuthorizationMessageBodySchemaName = "SelfAuthorizationMessageBody";
        public const string SelfAuthorizationResponseCaptionSchemaName = "SelfAuthorizationResponseCaption";
        public const string SelfAuthorizationResponseBodySchemaName = "SelfAuthorizationResponseBody";
        public const string ANACMessageBoxEnabledSchemaName = "ANACMessageBoxEnabled";
        public const string ANACMessageDelayBetweenMessageBoxesSchemaName = "ANACMessageDelayBetweenMessageBoxes";
        public const string ANACMessageBoxCaptionSchemaName = "ANACMessageBoxCaption";
        public const string ANACMessageBoxBodySchemaName = "ANACMessageBoxBody";
        public const string SelfElevationCaptionSchemaName = "SelfElevationCaption";
        public const string SelfElevationMessageSchemaName = "SelfElevationMessage";
        public const string SelfElevationContextMenuTextSchemaName = "SelfElevationContextMenuText";
        public const string SelfElevationRequiresReasonSchemaName = "SelfElevationRequiresReason";
        /// <summary>
        /// Unlike the keys above, this one indexes m_enums, and its schema default comes from the
        /// static Enums table rather than from Attributes.
        /// </summary>
        public const string ANACMessageFrequencySchemaName = "ANACMessageFrequency";
        /// <summary>
        /// Key into m_objects for the nested child object. No static schema default is looked up
        /// for it; the getter builds a fresh child instead.
        /// </summary>
        public const string ApplicationTerminationMessagesSchemaName = "ApplicationTerminationMessages";

        /// <summary>
        /// Together with SubClassName this redirects ManufactureInstance to a subclass. Both fields
        /// are static, so one assignment affects every later call in the process until either one
        /// is set back to null.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        /// <summary>
        /// Has to be a name that SubClassAssembly.GetType can resolve, which means the
        /// namespace-qualified type name. A null or zero-length name selects the base class.
        /// </summary>
        public static string SubClassName = null;
        /// <summary>
        /// Holds the same schema class name that AomSchemaClassName returns. That property returns
        /// its own literal and does not read this field, so assigning a different value here does
        /// not change what it reports.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.MessageSettings";
        #endregion

        /// <summary>
        /// Protected, so outside code obtains instances through ManufactureInstance, which also
        /// calls Reset. Subclasses named through SubClassName can still chain to this constructor.
        /// </summary>
        protected MessageSettings()
        {
        }

        /// <summary>
        /// Returns a reset instance, either of this class or of a configured subclass. Example:
        /// with SubClassAssembly set and SubClassName 'X.Y', the ManufactureInstance member of X.Y
        /// is invoked with no target and no arguments. A MessageSettings-derived result is reset
        /// and returned; any other result becomes null and leads to the AomApplicationException.
        /// </summary>
        public static MessageSettings ManufactureInstance()
        {
            MessageSettings obj = null;
            // All three checks must pass before reflection is used. A null assembly, a null name
            // or a zero-length name sends construction to the plain constructor, so clearing
            // either static field restores default construction.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // GetType searches only SubClassAssembly, so the subclass must be defined in that
                // assembly under the exact name given.
                Type type = SubClassAssembly.GetType(SubClassName);
                // InvokeMember calls the subclass's own ManufactureInstance with a null target and
                // an empty argument list. The 'as' cast turns any result that is not a
                // MessageSettings into null instead of throwing an InvalidCastException.
                obj = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as MessageSettings;
            }
            else
            {
                // Used when no subclass is configured; the protected constructor is reachable here
                // because this is the class itself.
                obj = new MessageSettings();
            }
            // Only the reflective branch can leave obj null, since 'new' never yields null. This
            // check catches a subclass factory that returns null or an unrelated type.
            if (obj == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class MessageSettings");
            }
            // Reset runs on both branches, so callers receive a reset object whichever factory
            // built it.
            obj.Reset();
            return obj;
        }

        #region Schema Definition Information

        /// <summary>
        /// Category files this property under 'Aom Schema Definition' in a property grid. The
        /// returned literal is the class part of every static schema key read below, so changing it
        /// alone would not move those lookups.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.MessageSettings";
            }
        }

        /// <summary>
        /// Returns AMSchema.Definition. Its Static part supplies the Attributes and Enums tables
        /// that every getter here falls back to when no value is stored.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
        #endregion


        #region Properties

        /// <summary>
        /// Boolean flag kept in m_attributes. The getter prefers a stored value and otherwise reads
        /// the static schema default. The setter has no validation, so any bool goes straight into
        /// the change sequence.
        /// </summary>
        [AomXmlAttributeAttribute]
        public bool DisplayInitialWarningMessage
        {
            get
            {
                object item;
                // A stored entry wins even if it equals the schema default. Convert.ToBoolean
                // accepts a stored bool or text such as 'True' or 'false' (case is ignored), and
                // it turns a null entry into false.
                if (m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out item))
                {
                    return System.Convert.ToBoolean(item);
                }
                AomAttribute aomAttribute;
                // The default is read on every call and never copied into m_attributes, so until a
                // value is set, each read goes back to the static schema.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.DisplayInitialWarningMessage", out aomAttribute))
                {
                    return System.Convert.ToBoolean(aomAttribute.Default);
                }
                // Reached only when neither the instance nor the static schema has this key, that
                // is, when the literal key here and the schema's entries disagree.
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.DisplayInitialWarningMessage' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                // When no value has been stored, the schema default becomes the old value and
                // isDefault marks it, so listeners can tell a first write from a later change.
                // Example: on a fresh instance with default false, setting true passes old false
                // and isDefault true. Setting false afterwards passes old true and isDefault
                // false.
                if (!m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.DisplayInitialWarningMessage", out var aomAttribute))
                {
                    oldValue = System.Convert.ToBoolean(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, DisplayInitialWarningMessageSchemaName, true, value, oldValue, isDefault);
                // OnChanging runs before the store and outside the try block. An exception from a
                // changing handler therefore leaves m_attributes untouched, opens no transaction
                // and reaches the caller directly.
                OnChanging(this, propertyArgs);
                // The new value is stored before any transaction begins, so OnChanged handlers and
                // property-changed listeners that read DisplayInitialWarningMessage already get
                // the new value.
                m_attributes[DisplayInitialWarningMessageSchemaName] = value;
                // TransactionManager is read once into a local so that Begin, Commit, Undo and
                // Rollback all go to the same manager. With no manager the notifications still
                // run, just outside any transaction.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    // The PropertyArgs built for OnChanging is reused with its Type switched to
                    // ChangedInternal, so both phases carry identical name, new value, old value
                    // and isDefault.
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(DisplayInitialWarningMessageSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // A business rule violation from a changed handler is answered with Undo, and
                    // any other exception with Rollback. In both cases the exception is rethrown
                    // afterwards, so the caller sees the original failure once the manager has
                    // acted.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Boolean flag stored under 'CloseApplication'. Reading and writing follow the same path
        /// as DisplayInitialWarningMessage, with its own key and its own schema default.
        /// </summary>
        [AomXmlAttributeAttribute]
        public bool CloseApplication
        {
            get
            {
                object item;
                // Nothing in this class removes an attribute key once written, so after the first
                // successful set the getter no longer consults the schema default for this flag.
                if (m_attributes.TryGetValue(CloseApplicationSchemaName, out item))
                {
                    return System.Convert.ToBoolean(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.CloseApplication", out aomAttribute))
                {
                    return System.Convert.ToBoolean(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.CloseApplication' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                // The && short-circuits. With a stored value, oldValue is that value and the
                // schema is not read. With no stored value and no schema entry, oldValue stays
                // null and isDefault stays false.
                if (!m_attributes.TryGetValue(CloseApplicationSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.CloseApplication", out var aomAttribute))
                {
                    oldValue = System.Convert.ToBoolean(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, CloseApplicationSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                // The setter never compares old and new, so writing the value already held still
                // raises OnChanging and OnChanged and opens and commits a transaction.
                m_attributes[CloseApplicationSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(CloseApplicationSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // Undo versus Rollback is chosen by exception type alone. When
                    // TransactionManager is null, both branches do nothing and the exception still
                    // propagates.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Boolean flag under 'TerminateApplication'. Like the other flags it accepts any bool;
        /// each write, repeated or not, runs the full change sequence.
        /// </summary>
        [AomXmlAttributeAttribute]
        public bool TerminateApplication
        {
            get
            {
                object item;
                // Example: a stored integer 1 converts to true and 0 to false, because
                // Convert.ToBoolean treats any non-zero number as true. A stored text that is
                // neither 'true' nor 'false' makes Convert throw a FormatException.
                if (m_attributes.TryGetValue(TerminateApplicationSchemaName, out item))
                {
                    return System.Convert.ToBoolean(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TerminateApplication", out aomAttribute))
                {
                    return System.Convert.ToBoolean(aomAttribute.Default);
                }
                // The message names the full static key, which is the string to look for in the
                // schema definition when this exception appears.
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TerminateApplication' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(TerminateApplicationSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TerminateApplication", out var aomAttribute))
                {
                    oldValue = System.Convert.ToBoolean(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, TerminateApplicationSchemaName, true, value, oldValue, isDefault);
                // OnChanging receives the requested value in PropertyArgs. Because the store
                // follows it, a changing handler that reads TerminateApplication still sees the
                // previous value.
                OnChanging(this, propertyArgs);
                m_attributes[TerminateApplicationSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    // OnChanged gets the full PropertyArgs with old and new values, while
                    // OnPropertyChanged is given only the short key 'TerminateApplication'.
                    OnPropertyChanged(TerminateApplicationSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Integer kept in m_attributes and limited by its setter to 2 through 120 inclusive. The
        /// getter applies no range check, so a stored value or schema default outside that range is
        /// returned unchanged.
        /// </summary>
        [AomXmlAttributeAttribute]
        public int WaitTime
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(WaitTimeSchemaName, out item))
                {
                    // Convert.ToInt32 accepts a stored int, a numeric string such as '30' or other
                    // numeric types. A stored double is rounded to the nearest integer with ties
                    // going to even, so 2.5 becomes 2 and 3.5 becomes 4. A null entry reads as 0.
                    return System.Convert.ToInt32(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.WaitTime", out aomAttribute))
                {
                    // An absent key falls back to the schema default, converted the same way, so a
                    // default held as text like '30' reads as 30.
                    return System.Convert.ToInt32(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.WaitTime' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // The range check runs before any old value is looked up or any event is raised.
                // Example: 1 and 121 are rejected; 2, 60 and 120 pass into the change sequence.
                if (value < 2 || value > 120)
                {
                    // The exception carries this object, the 'WaitTime' key and the rejected
                    // value, and nothing in m_attributes has changed when it is thrown.
                    ValroTro.Aom.AomMinMaxValueOutOfRangeException e = new ValroTro.Aom.AomMinMaxValueOutOfRangeException(this, WaitTimeSchemaName, value);
                    throw e;
                }
                else
                {
                    {
                        object oldValue;
                        bool isDefault = false;
                        // From here on the steps match the unconstrained setters. When nothing is
                        // stored, the old value is the schema default converted through
                        // Convert.ToInt32, so listeners see an int rather than the raw default.
                        if (!m_attributes.TryGetValue(WaitTimeSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.WaitTime", out var aomAttribute))
                        {
                            oldValue = System.Convert.ToInt32(aomAttribute.Default);
                            isDefault = true;
                        }
                        PropertyArgs propertyArgs = new PropertyArgs(this, WaitTimeSchemaName, true, value, oldValue, isDefault);
                        // A changing handler can still block an in-range value by throwing, since
                        // OnChanging precedes the store and sits outside the try.
                        OnChanging(this, propertyArgs);
                        m_attributes[WaitTimeSchemaName] = value;
                        ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                        try
                        {
                            if (transactionManager != null)
                            {
                                transactionManager.BeginTransaction();
                            }
                            propertyArgs.Type = Action.ChangedInternal;
                            OnChanged(this, propertyArgs);
                            OnPropertyChanged(WaitTimeSchemaName);
                            if (transactionManager != null)
                            {
                                transactionManager.Commit();
                            }
                        }
                        catch (System.Exception e)
                        {
                            // By this point the new WaitTime is already in m_attributes. Restoring
                            // an earlier state is left to the manager's Undo or Rollback; this
                            // catch block does not touch the dictionary.
                            if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                            {
                                if (transactionManager != null)
                                {
                                    transactionManager.Undo();
                                }
                            }
                            else if (transactionManager != null)
                            {
                                transactionManager.Rollback();
                            }
                            throw e;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Text setting stored in m_attributes without any check. The setter accepts null, empty or
        /// long text, and each of these runs the full change sequence.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string AccessDeniedMessageCaption
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(AccessDeniedMessageCaptionSchemaName, out item))
                {
                    // A stored null still counts as present, so the schema default is skipped.
                    // Convert.ToString on a null object returns String.Empty rather than null.
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageCaption", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                // With nothing stored, the schema default passed through Convert.ToString becomes
                // the old value, and isDefault is set to true.
                if (!m_attributes.TryGetValue(AccessDeniedMessageCaptionSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageCaption", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, AccessDeniedMessageCaptionSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                // The indexer adds the key on the first write and overwrites it afterwards.
                // Writing null stores a null entry and does not remove the key.
                m_attributes[AccessDeniedMessageCaptionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(AccessDeniedMessageCaptionSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Body text paired with AccessDeniedMessageCaption. The two are stored and defaulted under
        /// separate keys, so setting one leaves the other on its schema default.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string AccessDeniedMessageBody
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(AccessDeniedMessageBodySchemaName, out item))
                {
                    // Convert.ToString returns a stored string unchanged and formats any other
                    // stored object through its own ToString.
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageBody", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(AccessDeniedMessageBodySchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageBody", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, AccessDeniedMessageBodySchemaName, true, value, oldValue, isDefault);
                // The value reaches OnChanging exactly as given, including null, because nothing
                // in this setter converts or trims it.
                OnChanging(this, propertyArgs);
                m_attributes[AccessDeniedMessageBodySchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(AccessDeniedMessageBodySchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Caption text for the application-limits message, with its own key and schema default. It
        /// has no validation and follows the shared getter and setter path.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string ApplicationLimitsExceededMessageCaption
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageCaptionSchemaName, out item))
                {
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                // The schema key is the class prefix plus the short key. A typo in either literal
                // leaves this lookup failing and the getter throwing once no value is stored.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                // Example: on a fresh instance whose schema default is some text T, the first set
                // passes old T and isDefault true. The second set passes the first written text as
                // old and isDefault false.
                if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageCaptionSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, ApplicationLimitsExceededMessageCaptionSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                m_attributes[ApplicationLimitsExceededMessageCaptionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(ApplicationLimitsExceededMessageCaptionSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // The rethrow happens after Undo, so the caller receives the business rule
                    // exception even though the manager has already acted on it.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Body text paired with ApplicationLimitsExceededMessageCaption. It is stored under its
        /// own key with no checks on content.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string ApplicationLimitsExceededMessageBody
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageBodySchemaName, out item))
                {
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBody", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                // This is a System.ApplicationException, not one of the Aom exception types used
                // by the setters, so handlers that catch only Aom exceptions will not see a
                // missing-schema failure.
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageBodySchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBody", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, ApplicationLimitsExceededMessageBodySchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                m_attributes[ApplicationLimitsExceededMessageBodySchemaName] = value;
                // The local manager copy also means a handler that replaces TransactionManager
                // during OnChanged does not split Begin and Commit across two managers.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    // Switching Type here marks the arguments as the after-store phase. Code that
                    // inspects PropertyArgs.Type can tell the changing call from the changed call
                    // although both receive the same object.
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(ApplicationLimitsExceededMessageBodySchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Caption text for the time-limits warning, stored under
        /// 'TimeLimitsWarningMessageCaption'. It is unvalidated and follows the shared
        /// read-with-fallback and notify-in-transaction path.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string TimeLimitsWarningMessageCaption
        {
            get
            {
                object item;
                // Lookup in m_attributes by the short key comes first, so values held on the
                // instance take priority over schema defaults.
                if (m_attributes.TryGetValue(TimeLimitsWarningMessageCaptionSchemaName, out item))
                {
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageCaption", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(TimeLimitsWarningMessageCaptionSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageCaption", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsWarningMessageCaptionSchemaName, true, value, oldValue, isDefault);
                // OnChanging goes out before the old value is overwritten, which is the last point
                // at which the previous caption is still readable through this property.
                OnChanging(this, propertyArgs);
                m_attributes[TimeLimitsWarningMessageCaptionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    // Everything from here to Commit runs inside the transaction when a manager
                    // exists: the changed event, the property-changed notice and the commit
                    // itself.
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(TimeLimitsWarningMessageCaptionSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Body text paired with TimeLimitsWarningMessageCaption. It has its own key, its own
        /// default and the same change sequence.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string TimeLimitsWarningMessageBody
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(TimeLimitsWarningMessageBodySchemaName, out item))
                {
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                // The static default is used only while the key is absent from m_attributes. Once
                // the body has been written, even as null, the default is not read here.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBody", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(TimeLimitsWarningMessageBodySchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBody", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsWarningMessageBodySchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                // Storing before the transaction starts means a failure in BeginTransaction leaves
                // the new text in place while the catch block runs.
                m_attributes[TimeLimitsWarningMessageBodySchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(TimeLimitsWarningMessageBodySchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // Only AomBusinessRuleViolationException takes the Undo route. Every other
                    // failure in this block, including one from Commit, takes the Rollback route.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Caption text for the time-limits denial, stored without checks under its own key and
        /// read back with a schema fallback.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string TimeLimitsDeniedMessageCaption
        {
            get
            {
                object item;
                // Convert.ToString here only formats; it does not check that a stored value is
                // actually a string, so a number stored under this key reads back as its text.
                if (m_attributes.TryGetValue(TimeLimitsDeniedMessageCaptionSchemaName, out item))
                {
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageCaption", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                // With a stored value present, the schema is never read in the setter, so
                // isDefault is true only for the first write on an instance.
                if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageCaptionSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageCaption", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsDeniedMessageCaptionSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                m_attributes[TimeLimitsDeniedMessageCaptionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    // OnPropertyChanged runs after OnChanged, so listeners on the short-key notice
                    // hear about the change only once the AOM-level handlers have returned without
                    // throwing.
                    OnPropertyChanged(TimeLimitsDeniedMessageCaptionSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Body text paired with TimeLimitsDeniedMessageCaption. Each write raises both phases of
        /// notification even when the text is unchanged.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string TimeLimitsDeniedMessageBody
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(TimeLimitsDeniedMessageBodySchemaName, out item))
                {
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                // If the schema entry holds a null default, Convert.ToString yields String.Empty,
                // so this getter does not return null for an unwritten key.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBody", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageBodySchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBody", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsDeniedMessageBodySchemaName, true, value, oldValue, isDefault);
                // A changing handler sees the old text as PropertyArgs' old value together with
                // isDefault. Both are computed before this call and are not refreshed later.
                OnChanging(this, propertyArgs);
                m_attributes[TimeLimitsDeniedMessageBodySchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(TimeLimitsDeniedMessageBodySchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        // Rollback is reached for any non-business-rule exception, and the
                        // exception is rethrown afterwards, so the setter never completes silently
                        // after a failure.
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Caption text for the self-authorization message, one of four independent
        /// self-authorization texts. Each has its own key and schema default.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string SelfAuthorizationMessageCaption
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(SelfAuthorizationMessageCaptionSchemaName, out item))
                {
                    // Returns the stored value converted to text. No trimming or length limit is
                    // applied on the way out.
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageCaption", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                // The old value comes from m_attributes when present and from the schema only
                // otherwise. A missing schema entry leaves oldValue null without raising an error
                // in the setter.
                if (!m_attributes.TryGetValue(SelfAuthorizationMessageCaptionSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageCaption", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationMessageCaptionSchemaName, true, value, oldValue, isDefault);
                // Change listeners are told about the caption before it is stored, and a throw
                // from one of them cancels the write.
                OnChanging(this, propertyArgs);
                m_attributes[SelfAuthorizationMessageCaptionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(SelfAuthorizationMessageCaptionSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Body text paired with SelfAuthorizationMessageCaption, stored separately and defaulted
        /// separately.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string SelfAuthorizationMessageBody
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(SelfAuthorizationMessageBodySchemaName, out item))
                {
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                // The literal key must match the schema entry exactly. This read fails over to the
                // exception only when the body has never been set on this instance.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageBody", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(SelfAuthorizationMessageBodySchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageBody", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationMessageBodySchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                // A value written here replaces any earlier one under the same key; the dictionary
                // keeps only the latest text, and earlier values survive only in PropertyArgs
                // passed to listeners.
                m_attributes[SelfAuthorizationMessageBodySchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(SelfAuthorizationMessageBodySchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // A business rule failure from a changed handler is undone through the
                    // manager, then rethrown so the caller can report it.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Caption text for the self-authorization response. It is separate from the message
        /// caption above and has its own key and default.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string SelfAuthorizationResponseCaption
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(SelfAuthorizationResponseCaptionSchemaName, out item))
                {
                    // Any stored value is converted to text for the caller. The dictionary itself
                    // keeps whatever object was stored.
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseCaption", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                // Example: if neither m_attributes nor the schema knows
                // 'SelfAuthorizationResponseCaption', the setter still proceeds with oldValue null
                // and isDefault false, while the getter would throw for the same key.
                if (!m_attributes.TryGetValue(SelfAuthorizationResponseCaptionSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseCaption", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationResponseCaptionSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                m_attributes[SelfAuthorizationResponseCaptionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        // BeginTransaction is called only when a manager exists. Without one,
                        // OnChanged and OnPropertyChanged run directly and nothing is committed.
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(SelfAuthorizationResponseCaptionSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Body text paired with SelfAuthorizationResponseCaption, stored under its own key and
        /// accepting any string, including null.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string SelfAuthorizationResponseBody
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(SelfAuthorizationResponseBodySchemaName, out item))
                {
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseBody", out aomAttribute))
                {
                    // The schema default is converted on each read, so a default that is not text,
                    // such as a number, is formatted through its ToString.
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(SelfAuthorizationResponseBodySchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseBody", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationResponseBodySchemaName, true, value, oldValue, isDefault);
                // OnChanging is the only step before the store, so any veto or validation in
                // listeners has to happen there; later handlers see the text already stored.
                OnChanging(this, propertyArgs);
                m_attributes[SelfAuthorizationResponseBodySchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(SelfAuthorizationResponseBodySchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            // Undo is called on the same manager that began the transaction,
                            // because the manager reference was captured before BeginTransaction.
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Boolean flag controlling the ANAC message box setting, stored under
        /// 'ANACMessageBoxEnabled'. It uses the same bool conversion and fallback as the other
        /// flags.
        /// </summary>
        [AomXmlAttributeAttribute]
        public bool ANACMessageBoxEnabled
        {
            get
            {
                object item;
                // A stored entry such as the text 'True' or a non-zero number reads as true. A
                // null entry reads as false, and the key counts as set.
                if (m_attributes.TryGetValue(ANACMessageBoxEnabledSchemaName, out item))
                {
                    return System.Convert.ToBoolean(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxEnabled", out aomAttribute))
                {
                    return System.Convert.ToBoolean(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxEnabled' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                // Old value and isDefault are derived before OnChanging, so both describe the
                // state prior to this write, even if a changing handler itself writes the flag.
                if (!m_attributes.TryGetValue(ANACMessageBoxEnabledSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxEnabled", out var aomAttribute))
                {
                    oldValue = System.Convert.ToBoolean(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageBoxEnabledSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                m_attributes[ANACMessageBoxEnabledSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    // The short key passed here equals the property name, which is what name-based
                    // property-change listeners compare against.
                    OnPropertyChanged(ANACMessageBoxEnabledSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Integer delay setting with a lower bound of 0 and no upper bound in its setter. The
        /// getter returns any stored or default value unchecked.
        /// </summary>
        [AomXmlAttributeAttribute]
        public int ANACMessageDelayBetweenMessageBoxes
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(ANACMessageDelayBetweenMessageBoxesSchemaName, out item))
                {
                    // Stored values are converted with Convert.ToInt32. A null entry reads as 0,
                    // and text that is not a number makes Convert throw a FormatException.
                    return System.Convert.ToInt32(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes", out aomAttribute))
                {
                    return System.Convert.ToInt32(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Only negatives are rejected, before any lookup or event. Example: -1 throws
                // AomMinValueOutOfRangeException, while 0 and int.MaxValue are accepted.
                if (value < 0)
                {
                    // The exception names this object, the short key and the rejected value, and
                    // m_attributes is unchanged when it is thrown.
                    ValroTro.Aom.AomMinValueOutOfRangeException e = new ValroTro.Aom.AomMinValueOutOfRangeException(this, ANACMessageDelayBetweenMessageBoxesSchemaName, value);
                    throw e;
                }
                else
                {
                    {
                        object oldValue;
                        bool isDefault = false;
                        // Once past the range check, the old value comes from the stored entry or
                        // from the converted schema default, exactly as for WaitTime.
                        if (!m_attributes.TryGetValue(ANACMessageDelayBetweenMessageBoxesSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes", out var aomAttribute))
                        {
                            oldValue = System.Convert.ToInt32(aomAttribute.Default);
                            isDefault = true;
                        }
                        PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageDelayBetweenMessageBoxesSchemaName, true, value, oldValue, isDefault);
                        OnChanging(this, propertyArgs);
                        // The store follows OnChanging, so a changing handler can still stop an
                        // in-range delay by throwing.
                        m_attributes[ANACMessageDelayBetweenMessageBoxesSchemaName] = value;
                        ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                        try
                        {
                            if (transactionManager != null)
                            {
                                transactionManager.BeginTransaction();
                            }
                            propertyArgs.Type = Action.ChangedInternal;
                            OnChanged(this, propertyArgs);
                            OnPropertyChanged(ANACMessageDelayBetweenMessageBoxesSchemaName);
                            if (transactionManager != null)
                            {
                                transactionManager.Commit();
                            }
                        }
                        catch (System.Exception e)
                        {
                            if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                            {
                                if (transactionManager != null)
                                {
                                    transactionManager.Undo();
                                }
                            }
                            else if (transactionManager != null)
                            {
                                // The rethrow after Rollback means the caller sees the failure
                                // with the new delay already written to m_attributes. What
                                // Rollback restores is up to the manager.
                                transactionManager.Rollback();
                            }
                            throw e;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Caption text for the ANAC message box, stored without checks and read back with the
        /// usual schema fallback.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string ANACMessageBoxCaption
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(ANACMessageBoxCaptionSchemaName, out item))
                {
                    // A stored value is returned as text; setting the caption never alters the
                    // ANAC flag or delay, which are kept under separate keys.
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxCaption", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(ANACMessageBoxCaptionSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxCaption", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                // PropertyArgs records the new caption, the old one and whether the old one was
                // the schema default. Listeners for this key receive that one object in both
                // phases.
                PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageBoxCaptionSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                m_attributes[ANACMessageBoxCaptionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(ANACMessageBoxCaptionSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // Business rule failures go to Undo, everything else to Rollback, and the
                    // original exception then propagates from the caption setter.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Body text paired with ANACMessageBoxCaption, with its own key and schema default.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string ANACMessageBoxBody
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(ANACMessageBoxBodySchemaName, out item))
                {
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                // While nothing is stored, each read goes to the static schema, so two reads
                // without a write in between return the same converted default.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxBody", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxBody' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(ANACMessageBoxBodySchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxBody", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageBoxBodySchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                // Written before the transaction starts, which lets OnChanged handlers read the
                // new body back through this property.
                m_attributes[ANACMessageBoxBodySchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(ANACMessageBoxBodySchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // The catch covers Begin, both notifications and Commit. A failure in any of
                    // them leaves the body text stored and passes the exception up after the
                    // manager acts.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Caption text for the self-elevation prompt, one of three self-elevation texts stored
        /// independently next to a boolean flag.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string SelfElevationCaption
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(SelfElevationCaptionSchemaName, out item))
                {
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                // The literal key must match the schema exactly; a mismatch shows up only on
                // instances where the caption was never set.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationCaption", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationCaption' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(SelfElevationCaptionSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationCaption", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, SelfElevationCaptionSchemaName, true, value, oldValue, isDefault);
                // A throw from a changing handler stops the write here, before the caption is
                // stored and before any transaction is opened.
                OnChanging(this, propertyArgs);
                m_attributes[SelfElevationCaptionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(SelfElevationCaptionSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // Undo or Rollback is chosen by the exception's type, and neither runs without
                    // a manager. In every case the exception leaves the setter.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Message text for the self-elevation prompt, stored without checks. Null and empty values
        /// are accepted and announced like any other.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string SelfElevationMessage
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(SelfElevationMessageSchemaName, out item))
                {
                    // A stored entry always takes precedence here, so clearing the message to null
                    // does not bring back the schema default.
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationMessage", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationMessage' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(SelfElevationMessageSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationMessage", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, SelfElevationMessageSchemaName, true, value, oldValue, isDefault);
                // Listeners learn of the new message before it replaces the old one, so their view
                // of the property at that moment is still the previous text.
                OnChanging(this, propertyArgs);
                m_attributes[SelfElevationMessageSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(SelfElevationMessageSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // When the exception is a business rule violation, the manager undoes; other
                    // failures roll back. The setter rethrows in both cases.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Context menu text for self-elevation, stored under its own key with no length or content
        /// checks.
        /// </summary>
        [AomXmlAttributeAttribute]
        public string SelfElevationContextMenuText
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(SelfElevationContextMenuTextSchemaName, out item))
                {
                    // Conversion only formats the stored object; a value stored as a non-string
                    // reads back as that object's text form.
                    return System.Convert.ToString(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationContextMenuText", out aomAttribute))
                {
                    return System.Convert.ToString(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationContextMenuText' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(SelfElevationContextMenuTextSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationContextMenuText", out var aomAttribute))
                {
                    oldValue = System.Convert.ToString(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, SelfElevationContextMenuTextSchemaName, true, value, oldValue, isDefault);
                // Raised before the dictionary write, so a handler that throws leaves the earlier
                // menu text in place.
                OnChanging(this, propertyArgs);
                m_attributes[SelfElevationContextMenuTextSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(SelfElevationContextMenuTextSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // The transaction outcome follows the exception type, and the rethrow means a
                    // failed menu-text change is never reported as success.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Boolean flag for whether self-elevation requires a reason, with the standard bool
        /// conversion and schema fallback.
        /// </summary>
        [AomXmlAttributeAttribute]
        public bool SelfElevationRequiresReason
        {
            get
            {
                object item;
                if (m_attributes.TryGetValue(SelfElevationRequiresReasonSchemaName, out item))
                {
                    // Reads as true for a stored true, the text 'True' or a non-zero number, and
                    // as false for a stored null.
                    return System.Convert.ToBoolean(item);
                }
                AomAttribute aomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationRequiresReason", out aomAttribute))
                {
                    return System.Convert.ToBoolean(aomAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationRequiresReason' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isDefault = false;
                if (!m_attributes.TryGetValue(SelfElevationRequiresReasonSchemaName, out oldValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationRequiresReason", out var aomAttribute))
                {
                    oldValue = System.Convert.ToBoolean(aomAttribute.Default);
                    isDefault = true;
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, SelfElevationRequiresReasonSchemaName, true, value, oldValue, isDefault);
                // Example: on a fresh instance whose schema default is true, setting false raises
                // OnChanging with old true and isDefault true, then stores false.
                OnChanging(this, propertyArgs);
                m_attributes[SelfElevationRequiresReasonSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(SelfElevationRequiresReasonSchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // Failures in OnChanged or OnPropertyChanged are handled through the captured
                    // manager and then rethrown to the code that set the flag.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Enumerated setting kept in m_enums rather than m_attributes. Reads parse whatever is
        /// stored into ANACMessageFrequencyType, and writes are limited to values that
        /// ANACMessageFrequencyTypeHelpers.IsValid accepts.
        /// </summary>
        [AomXmlEnumAttribute(Type="Integer")]
        public ANACMessageFrequencyType ANACMessageFrequency
        {
            get
            {
                object item;
                // The stored object goes through ToString and Enum.Parse. Example: a stored enum
                // member yields its name, which parses back to itself, and a stored integer 1
                // yields '1', which parses to the member with value 1.
                if (m_enums.TryGetValue(ANACMessageFrequencySchemaName, out item))
                {
                    // Enum.Parse throws an ArgumentException when the stored text is neither a
                    // member name nor a number, so a bad entry in m_enums surfaces on read.
                    return (ANACMessageFrequencyType)(System.Enum.Parse(typeof(ANACMessageFrequencyType), item.ToString()));
                }
                AomEnum aomEnum;
                // The default is taken from the schema enum's Value, not from a Default as for
                // attributes, and is parsed on every read while nothing is stored.
                if (AMSchema.Definition.Static.Enums.TryGetValue("AM.MessageSettings.ANACMessageFrequency", out aomEnum))
                {
                    return (ANACMessageFrequencyType)(System.Enum.Parse(typeof(ANACMessageFrequencyType), aomEnum.Value.ToString()));
                }
                throw new System.ApplicationException("ERROR: The enum 'AM.MessageSettings.ANACMessageFrequency' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Validation comes first, so an invalid value never reaches OnChanging or m_enums.
                // The exception message lists AllowedValues as provided by the helper.
                if (!ANACMessageFrequencyTypeHelpers.IsValid(value))
                {
                    throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ANACMessageFrequencyTypeHelpers.AllowedValues);
                }
                object oldValue;
                bool isDefault = false;
                // With no stored entry, the schema value parsed into the enum type becomes the old
                // value and isDefault is set. A stored entry is passed on as the old value
                // unconverted.
                if (!m_enums.TryGetValue(ANACMessageFrequencySchemaName, out oldValue) && AMSchema.Definition.Static.Enums.TryGetValue("AM.MessageSettings.ANACMessageFrequency", out var aomEnum))
                {
                    isDefault = true;
                    oldValue = (ANACMessageFrequencyType)(System.Enum.Parse(typeof(ANACMessageFrequencyType), aomEnum.Value.ToString()));
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageFrequencySchemaName, true, value, oldValue, isDefault);
                OnChanging(this, propertyArgs);
                // Stores the typed enum value. Later reads turn it back through its name via
                // ToString and Enum.Parse.
                m_enums[ANACMessageFrequencySchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try
                {
                    if (transactionManager != null)
                    {
                        transactionManager.BeginTransaction();
                    }
                    propertyArgs.Type = Action.ChangedInternal;
                    // From here the transaction and notification steps are the same as for the
                    // attribute properties, reusing the one PropertyArgs.
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(ANACMessageFrequencySchemaName);
                    if (transactionManager != null)
                    {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e)
                {
                    // Business rule violations are undone and other failures rolled back. In each
                    // case the exception is rethrown to the caller of the frequency setter.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.Undo();
                        }
                    }
                    else if (transactionManager != null)
                    {
                        transactionManager.Rollback();
                    }
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Nested child object kept in m_objects and hidden from property grids by
        /// Browsable(false). The getter creates a child on first read, and the setter swaps,
        /// detaches or attaches children and announces the change.
        /// </summary>
        [AomXmlObjectAttribute]
        [Browsable(false)]
        public ApplicationTerminationMessages ApplicationTerminationMessages
        {
            get
            {
                object result;
                // An existing child is returned as is, so repeated reads give the same instance
                // until the setter replaces or clears it.
                if (m_objects.TryGetValue(ApplicationTerminationMessagesSchemaName, out result))
                {
                    return ((ApplicationTerminationMessages)(result));
                }
                // With no child stored, one is built through
                // ApplicationTerminationMessages.ManufactureInstance. This lazy creation raises no
                // OnChanging or OnChanged.
                ApplicationTerminationMessages newObject = ApplicationTerminationMessages.ManufactureInstance();
                // Only a non-null result is cached and subscribed. If the factory returns null,
                // null is returned and the next read tries again.
                if (newObject != null)
                {
                    m_objects[ApplicationTerminationMessagesSchemaName] = newObject;
                    // Subscribing links the new child to this object under the same key the setter
                    // later uses to unsubscribe, so both must use
                    // ApplicationTerminationMessagesSchemaName.
                    this.SubscribeToChildObject(ApplicationTerminationMessagesSchemaName, newObject);
                }
                return newObject;
            }
            set
            {
                // A non-null value whose IsOwned is anything but false is rejected before any
                // event. Null is allowed and clears the child.
                if ( (value != null) && value.IsOwned != false)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                {
                    object oldObj;
                    bool isDefault = false;
                    // oldObj is null when no child has been created or assigned yet; TryGetValue's
                    // result is not needed because null covers that case.
                    m_objects.TryGetValue(ApplicationTerminationMessagesSchemaName, out oldObj);
                    // isDefault comes from the base IsObjectNull check on this key rather than
                    // from a schema lookup, since this slot has no schema default.
                    isDefault = this.IsObjectNull(ApplicationTerminationMessagesSchemaName);
                    PropertyArgs propertyArgs = new PropertyArgs(this, ApplicationTerminationMessagesSchemaName, true, value, oldObj, isDefault);
                    // Raised before the old child is detached, so a changing handler can still
                    // reach the old child and can cancel the swap by throwing.
                    OnChanging(this, propertyArgs);
                    if (oldObj != null)
                    {
                        // The previous child is unsubscribed before the slot is reassigned, so it
                        // stops being linked to this object whether the new value is another child
                        // or null.
                        this.UnsubscribeFromChildObject(ApplicationTerminationMessagesSchemaName);
                    }
                    // Assigning and then removing on null leaves the key absent, not mapped to
                    // null. Example: setting null and then reading the property builds a new
                    // default child through the getter.
                    m_objects[ApplicationTerminationMessagesSchemaName] = value;
                    if (value == null)
                    {
                        m_objects.Remove(ApplicationTerminationMessagesSchemaName);
                    }
                    if (value != null)
                    {
                        // The new child is subscribed under the same key only after it is in
                        // m_objects, mirroring what the getter does for a lazily built child.
                        this.SubscribeToChildObject(ApplicationTerminationMessagesSchemaName, value);
                    }
                    // The transaction wraps only the changed notifications. Detach, store and
                    // subscribe have already happened by the time it begins.
                    ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                    try
                    {
                        if (transactionManager != null)
                        {
                            transactionManager.BeginTransaction();
                        }
                        propertyArgs.Type = Action.ChangedInternal;
                        OnChanged(this, propertyArgs);
                        OnPropertyChanged(ApplicationTerminationMessagesSchemaName);
                        if (transactionManager != null)
                        {
                            transactionManager.Commit();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // As with the value properties, business rule violations are undone and
                        // other failures rolled back, and the exception is rethrown with the new
                        // child already in place.
                        if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                        {
                            if (transactionManager != null)
                            {
                                transactionManager.Undo();
                            }
                        }
                        else if (transactionManager != null)
                        {
                            transactionManager.Rollback();
                        }
                        throw ex;
                    }
                }
            }
        }
        #endregion // Properties

        #region Overrides

        /// <summary>
        /// Returns the base Xml text, so string formatting, concatenation and debugger displays of
        /// this object show that text rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return base.Xml;
        }
        #endregion
    }
}
