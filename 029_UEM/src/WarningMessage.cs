/*
 * Holds one message object whose seven attribute values are kept in the base-class dictionary
 * m_attributes, keyed by the short schema-name constants. Each getter returns the stored value if
 * there is one; otherwise it returns the default held in the static schema under
 * "UEM.WarningMessage.<name>", and it throws if the schema has no such entry. Each setter reports
 * the old and new values through OnChanging, stores the new value, then raises OnChanged and
 * OnPropertyChanged inside a transaction when one is available. If anything fails there, the
 * setter calls Undo or Rollback and rethrows. Callers get instances from ManufactureInstance,
 * which can hand the work to a subclass named by SubClassAssembly and SubClassName; ToString
 * returns the object's XML.
 */
using System;
using System.Linq;
using System.Reflection;
using ValroTro.Aom.Serialization.Attributes;
using System.ComponentModel;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Generic;

using UEMObjects.Schema;
using UEM;

namespace UEM
{
    #region WarningMessage Object

    /// <summary>
    /// The string "UEM.WarningMessage" appears in this attribute, in AomStaticSchemaClassName, in
    /// the AomSchemaClassName override, and as the prefix of every schema lookup key in the
    /// property accessors. If one copy is renamed and the schema has no entry under the new key,
    /// the getters that use that key throw ApplicationException.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.WarningMessage")]
    public class WarningMessage : AomObject
    {
            /// <summary>
            /// The reference to the assembly that contains the subclass.
            /// This should be changed to point to the sub-class IF one exists. This is used in ManufactureInstance() in order to create an instance of the correct class.
            /// </summary>
            public static Assembly SubClassAssembly = null;
            /// <summary>
            /// The name of the subclass that inherits this class. This is used to check if this could ever manufacture a class.
            /// </summary>
            public static string SubClassName = null;
            /// <summary>
            /// The fully qualified schema name of this class.
            /// </summary>
            public static string AomStaticSchemaClassName = "UEM.WarningMessage";

            /// <summary>
            /// These short names are the keys into m_attributes and the property names passed to
            /// PropertyArgs and OnPropertyChanged. The schema lookups instead use the full
            /// "UEM.WarningMessage.&lt;name&gt;" form, so each attribute is known by two strings
            /// that must stay paired.
            /// </summary>
            public const string LinkIDSchemaName = "LinkID";
            public const string OriginIDSchemaName = "OriginID";
            public const string CaptionSchemaName = "Caption";
            public const string TitleSchemaName = "Title";
            public const string MessageSchemaName = "Message";
            /// <summary>
            /// The two boolean attributes share the string-keyed dictionary with the text ones;
            /// their values are stored boxed and converted with Convert.ToBoolean on every read.
            /// </summary>
            public const string ShowAsBannerSchemaName = "ShowAsBanner";
            public const string ShowScrollbarSchemaName = "ShowScrollbar";

            #region Constructors

                /// <summary>
                /// Constructor.
                /// </summary>
                protected WarningMessage() : base()
                {
                }

            #endregion Constructors

            #region Static Methods

                /// <summary>
                /// Creates an instance of the correct type that inherits from this class.
                /// </summary>
                /// <returns>An instance of type WarningMessage.</returns>
                public static WarningMessage ManufactureInstance()
                {
                    // The variable starts as null so that the single check after the branch covers
                    // both the subclass path and the direct-construction path.
                    WarningMessage instance = null;
                    // if the sub class exists then create an instance of that.
                    if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
                    {
                        // This path runs only when an assembly is set and the name is non-null and
                        // non-empty; in any other case the protected constructor below is used
                        // directly.
                        Type type = SubClassAssembly.GetType(SubClassName);
                        // InvokeMember with BindingFlags.InvokeMethod, no target and no arguments
                        // calls a parameterless static method named ManufactureInstance on the
                        // named type. The as-cast turns a result that is not a WarningMessage into
                        // null, and that null is then caught by the check below.
                        instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,
                                           null, null, null) as WarningMessage;
                    }
                    else
                    {
                        // The constructor is protected, so code outside the class hierarchy can
                        // only obtain instances through this method.
                        instance = new WarningMessage();
                    }
                    // Reached with null when the subclass factory returned null or returned an
                    // object of another type.
                    if (instance == null)
                    {
                        // The message names this class even when the failure came from the
                        // configured subclass.
                        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class WarningMessage");
                    }
                    // Reset runs on both creation paths before the instance is returned, so every
                    // object handed out by this method has been through it.
                    instance.Reset();
                    return instance;
                }

            #endregion Static Methods

            #region Schema Definition

                /// <summary>
                /// Returns the object-orientated schema definition for the type represented as a string.
                /// </summary>
                [Category("Aom Schema Definition")]
                public override string AomSchemaClassName { get { return "UEM.WarningMessage"; } }

                /// <summary>
                /// Returns the object-orientated schema definition for the type represented as a definition structure.
                /// </summary>
                [Category("Aom Schema Definition")]
                public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return UEMObjectsSchema.Definition; } }

            #endregion Schema Definition

            #region AomXmlClass

                #region AomXmlAttributeAttributes

                /// <summary>
                /// LinkID differs from the other attributes. Both the value being set and the
                /// schema default pass through GUID.CreateGUIDStringFromString, and the getter
                /// writes the converted default back into m_attributes.
                /// </summary>
                [AomXmlAttribute]
                public string LinkID
                {
                    get
                    {
                        object val;
                        // A value stored by the setter, or one cached by an earlier read, is
                        // returned directly.
                        if (m_attributes.TryGetValue(LinkIDSchemaName, out val))
                        {
                            // Unlike the other getters, this one uses a direct cast rather than
                            // Convert.ToString, so the stored object must already be a string.
                            return (string)val;
                        }
                        AomAttribute att;

                        // Only reached when nothing is stored for LinkID yet.
                        if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.LinkID", out att))
                        {
                            string guid;

                            // The converted default is cached in m_attributes, so only the first
                            // read of an unset LinkID reaches this branch, and later reads take
                            // the direct path above. The cache write raises no OnChanging or
                            // OnChanged events.
                            ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(att.Default, out guid);
                            m_attributes[LinkIDSchemaName] = guid;

                            return guid; // Default value
                        }
                        // Thrown only when the static schema has no entry for this key.
                        throw new ApplicationException("ERROR: The attribute 'UEM.WarningMessage.LinkID' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                    set
                    {
                        string guid;
                        // The converted guid, not the raw value, is what gets stored and what is
                        // reported as the new value in the event arguments.
                        ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out guid);

                        object oldval;
                        bool usedefault = false;
                        // The old value comes from the dictionary when one is stored. Otherwise it
                        // is the schema default with usedefault set to true. If neither exists,
                        // oldval stays null and usedefault stays false.
                        if (!m_attributes.TryGetValue(LinkIDSchemaName, out oldval))
                        {
                            AomAttribute att;
                            if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.LinkID", out att))
                            {
                                // The old value reported here is the raw schema default, not the
                                // converted form that the getter would have cached and returned.
                                oldval = att.Default;
                                usedefault = true;
                            }
                        }
                        // PropertyArgs carries the object, the short attribute name, a true flag,
                        // the new value, the old value and whether that old value came from the
                        // schema default.
                        ValroTro.Aom.Events.PropertyArgs cea = new ValroTro.Aom.Events.PropertyArgs(this, LinkIDSchemaName, true, guid, oldval, usedefault);
                        // OnChanging runs before the store. If it throws, m_attributes is
                        // untouched and no transaction has been started.
                        OnChanging(this, cea);

                        // The store happens before the try block, so the catch below does not
                        // itself touch m_attributes. Whether the previous value is restored
                        // depends on what tm.Undo or tm.Rollback do.
                        m_attributes[LinkIDSchemaName] = guid;
                        // The manager is read once into a local so that the same instance receives
                        // BeginTransaction, Commit and Undo or Rollback.
                        ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                        try
                        {
                            // With no transaction manager, the change notifications still fire but
                            // nothing is committed or reverted.
                            if (tm != null)
                            {
                                tm.BeginTransaction();
                            }

                            // The same argument object given to OnChanging is reused, with its
                            // Type switched to Set, before it is passed to OnChanged.
                            cea.Type = ValroTro.Aom.Events.Action.Set;
                            OnChanged(this, cea);
                            // The property-changed notification uses the short schema name, which
                            // matches the property name.
                            OnPropertyChanged(LinkIDSchemaName);

                            if (tm != null)
                            {
                                // The commit comes only after both notifications have returned
                                // without throwing.
                                tm.Commit();
                            }
                        }
                        catch (Exception e)
                        {
                            // A business-rule violation leads to Undo, and any other exception
                            // leads to Rollback. In both cases, a null manager means no cleanup
                            // call is made.
                            if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                            {
                                if (tm != null)
                                {
                                    tm.Undo();
                                }
                            }
                            else
                            {
                                if (tm != null)
                                {
                                    tm.Rollback();
                                }
                            }
                            // The exception is rethrown after the cleanup, so the caller of the
                            // setter still sees the failure.
                            throw e;
                        }
                    }
                }

                /// <summary>
                /// OriginID follows the standard pattern. Values are stored as given and converted
                /// with Convert.ToString on read, and the schema default is never cached.
                /// </summary>
                [AomXmlAttribute]
                public string OriginID
                {
                    get
                    {
                        object val;
                        if (m_attributes.TryGetValue(OriginIDSchemaName, out val))
                        {
                            // Convert.ToString accepts any stored object; a stored null comes back
                            // as an empty string rather than null.
                            return Convert.ToString(val);
                        }
                        AomAttribute att;
                        if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.OriginID", out att))
                        {

                            // The default is not written back, so each read of an unset OriginID
                            // repeats the schema lookup.
                            return Convert.ToString(att.Default); // Default value
                        }
                        throw new ApplicationException("ERROR: The attribute 'UEM.WarningMessage.OriginID' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                    set
                    {
                        object oldval;
                        bool usedefault = false;
                        if (!m_attributes.TryGetValue(OriginIDSchemaName, out oldval))
                        {
                            AomAttribute att;
                            if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.OriginID", out att))
                            {
                                // The old value is converted the same way the getter converts it,
                                // so the event reports what a read would have returned just before
                                // the change.
                                oldval = Convert.ToString(att.Default);
                                usedefault = true;
                            }
                        }
                        ValroTro.Aom.Events.PropertyArgs cea = new ValroTro.Aom.Events.PropertyArgs(this, OriginIDSchemaName, true, value, oldval, usedefault);
                        OnChanging(this, cea);

                        // The raw value is stored, including null. A later read then yields an
                        // empty string through Convert.ToString, not the schema default, because
                        // the key now exists.
                        m_attributes[OriginIDSchemaName] = value;
                        ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                        try
                        {
                            if (tm != null)
                            {
                                tm.BeginTransaction();
                            }

                            cea.Type = ValroTro.Aom.Events.Action.Set;
                            OnChanged(this, cea);
                            OnPropertyChanged(OriginIDSchemaName);

                            if (tm != null)
                            {
                                tm.Commit();
                            }
                        }
                        catch (Exception e)
                        {
                            if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                            {
                                if (tm != null)
                                {
                                    tm.Undo();
                                }
                            }
                            else
                            {
                                if (tm != null)
                                {
                                    tm.Rollback();
                                }
                            }
                            throw e;
                        }
                    }
                }

                /// <summary>
                /// Caption uses the same read and write steps as OriginID; only the keys differ.
                /// </summary>
                [AomXmlAttribute]
                public string Caption
                {
                    get
                    {
                        object val;
                        if (m_attributes.TryGetValue(CaptionSchemaName, out val))
                        {
                            return Convert.ToString(val);
                        }
                        AomAttribute att;
                        if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.Caption", out att))
                        {

                            return Convert.ToString(att.Default); // Default value
                        }
                        throw new ApplicationException("ERROR: The attribute 'UEM.WarningMessage.Caption' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                    set
                    {
                        object oldval;
                        bool usedefault = false;
                        // For example, the first assignment Caption = "A" reports the schema
                        // default as the old value with usedefault true. A second assignment,
                        // Caption = "B", then reports "A" with usedefault false, because the key
                        // now exists in m_attributes.
                        if (!m_attributes.TryGetValue(CaptionSchemaName, out oldval))
                        {
                            AomAttribute att;
                            if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.Caption", out att))
                            {
                                oldval = Convert.ToString(att.Default);
                                usedefault = true;
                            }
                        }
                        ValroTro.Aom.Events.PropertyArgs cea = new ValroTro.Aom.Events.PropertyArgs(this, CaptionSchemaName, true, value, oldval, usedefault);
                        OnChanging(this, cea);

                        // The new value is in the dictionary from this point on, even while the
                        // OnChanged handlers are still running.
                        m_attributes[CaptionSchemaName] = value;
                        ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                        try
                        {
                            if (tm != null)
                            {
                                tm.BeginTransaction();
                            }

                            cea.Type = ValroTro.Aom.Events.Action.Set;
                            OnChanged(this, cea);
                            OnPropertyChanged(CaptionSchemaName);

                            if (tm != null)
                            {
                                tm.Commit();
                            }
                        }
                        catch (Exception e)
                        {
                            if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                            {
                                if (tm != null)
                                {
                                    tm.Undo();
                                }
                            }
                            else
                            {
                                if (tm != null)
                                {
                                    tm.Rollback();
                                }
                            }
                            throw e;
                        }
                    }
                }

                /// <summary>
                /// Title follows the same pattern as Caption, including the uncached default and
                /// Convert.ToString on read.
                /// </summary>
                [AomXmlAttribute]
                public string Title
                {
                    get
                    {
                        object val;
                        if (m_attributes.TryGetValue(TitleSchemaName, out val))
                        {
                            return Convert.ToString(val);
                        }
                        AomAttribute att;
                        if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.Title", out att))
                        {

                            return Convert.ToString(att.Default); // Default value
                        }
                        throw new ApplicationException("ERROR: The attribute 'UEM.WarningMessage.Title' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                    set
                    {
                        object oldval;
                        bool usedefault = false;
                        if (!m_attributes.TryGetValue(TitleSchemaName, out oldval))
                        {
                            AomAttribute att;
                            if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.Title", out att))
                            {
                                oldval = Convert.ToString(att.Default);
                                usedefault = true;
                            }
                        }
                        // The event arguments carry the value exactly as assigned, while the old
                        // value has been converted to a string.
                        ValroTro.Aom.Events.PropertyArgs cea = new ValroTro.Aom.Events.PropertyArgs(this, TitleSchemaName, true, value, oldval, usedefault);
                        OnChanging(this, cea);

                        m_attributes[TitleSchemaName] = value;
                        ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                        try
                        {
                            if (tm != null)
                            {
                                tm.BeginTransaction();
                            }

                            cea.Type = ValroTro.Aom.Events.Action.Set;
                            OnChanged(this, cea);
                            OnPropertyChanged(TitleSchemaName);

                            if (tm != null)
                            {
                                tm.Commit();
                            }
                        }
                        catch (Exception e)
                        {
                            if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                            {
                                if (tm != null)
                                {
                                    tm.Undo();
                                }
                            }
                            else
                            {
                                if (tm != null)
                                {
                                    tm.Rollback();
                                }
                            }
                            throw e;
                        }
                    }
                }

                /// <summary>
                /// Message follows the same pattern; a set with null stores null and reads back as
                /// an empty string.
                /// </summary>
                [AomXmlAttribute]
                public string Message
                {
                    get
                    {
                        object val;
                        if (m_attributes.TryGetValue(MessageSchemaName, out val))
                        {
                            return Convert.ToString(val);
                        }
                        AomAttribute att;
                        if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.Message", out att))
                        {

                            return Convert.ToString(att.Default); // Default value
                        }
                        throw new ApplicationException("ERROR: The attribute 'UEM.WarningMessage.Message' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                    set
                    {
                        object oldval;
                        bool usedefault = false;
                        if (!m_attributes.TryGetValue(MessageSchemaName, out oldval))
                        {
                            AomAttribute att;
                            if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.Message", out att))
                            {
                                oldval = Convert.ToString(att.Default);
                                usedefault = true;
                            }
                        }
                        ValroTro.Aom.Events.PropertyArgs cea = new ValroTro.Aom.Events.PropertyArgs(this, MessageSchemaName, true, value, oldval, usedefault);
                        OnChanging(this, cea);

                        // Assigning the value the property already has still stores it and raises
                        // all the events, because no equality check is made.
                        m_attributes[MessageSchemaName] = value;
                        ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                        try
                        {
                            if (tm != null)
                            {
                                tm.BeginTransaction();
                            }

                            cea.Type = ValroTro.Aom.Events.Action.Set;
                            OnChanged(this, cea);
                            OnPropertyChanged(MessageSchemaName);

                            if (tm != null)
                            {
                                tm.Commit();
                            }
                        }
                        catch (Exception e)
                        {
                            if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                            {
                                if (tm != null)
                                {
                                    tm.Undo();
                                }
                            }
                            else
                            {
                                if (tm != null)
                                {
                                    tm.Rollback();
                                }
                            }
                            throw e;
                        }
                    }
                }

                /// <summary>
                /// ShowAsBanner converts both the stored value and the schema default with
                /// Convert.ToBoolean on every read.
                /// </summary>
                [AomXmlAttribute]
                public bool ShowAsBanner
                {
                    get
                    {
                        object val;
                        if (m_attributes.TryGetValue(ShowAsBannerSchemaName, out val))
                        {
                            // Convert.ToBoolean returns false for a null object, parses the
                            // strings "True" and "False" without regard to case, and throws
                            // FormatException for any other string.
                            return Convert.ToBoolean(val);
                        }
                        AomAttribute att;
                        if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.ShowAsBanner", out att))
                        {

                            // The default is parsed on every read of an unset ShowAsBanner because
                            // it is never cached.
                            return Convert.ToBoolean(att.Default); // Default value
                        }
                        throw new ApplicationException("ERROR: The attribute 'UEM.WarningMessage.ShowAsBanner' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                    set
                    {
                        object oldval;
                        bool usedefault = false;
                        if (!m_attributes.TryGetValue(ShowAsBannerSchemaName, out oldval))
                        {
                            AomAttribute att;
                            if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.ShowAsBanner", out att))
                            {
                                // The old value is converted to bool here, so event handlers see
                                // the same type as the new value.
                                oldval = Convert.ToBoolean(att.Default);
                                usedefault = true;
                            }
                        }
                        ValroTro.Aom.Events.PropertyArgs cea = new ValroTro.Aom.Events.PropertyArgs(this, ShowAsBannerSchemaName, true, value, oldval, usedefault);
                        OnChanging(this, cea);

                        // A bool assigned through this setter is stored boxed, so a later read
                        // simply converts it back.
                        m_attributes[ShowAsBannerSchemaName] = value;
                        ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                        try
                        {
                            if (tm != null)
                            {
                                tm.BeginTransaction();
                            }

                            cea.Type = ValroTro.Aom.Events.Action.Set;
                            OnChanged(this, cea);
                            OnPropertyChanged(ShowAsBannerSchemaName);

                            if (tm != null)
                            {
                                tm.Commit();
                            }
                        }
                        catch (Exception e)
                        {
                            if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                            {
                                if (tm != null)
                                {
                                    tm.Undo();
                                }
                            }
                            else
                            {
                                if (tm != null)
                                {
                                    tm.Rollback();
                                }
                            }
                            throw e;
                        }
                    }
                }

                /// <summary>
                /// ShowScrollbar is handled exactly like ShowAsBanner, under its own keys.
                /// </summary>
                [AomXmlAttribute]
                public bool ShowScrollbar
                {
                    get
                    {
                        object val;
                        if (m_attributes.TryGetValue(ShowScrollbarSchemaName, out val))
                        {
                            return Convert.ToBoolean(val);
                        }
                        AomAttribute att;
                        if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.ShowScrollbar", out att))
                        {

                            return Convert.ToBoolean(att.Default); // Default value
                        }
                        throw new ApplicationException("ERROR: The attribute 'UEM.WarningMessage.ShowScrollbar' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                    set
                    {
                        object oldval;
                        bool usedefault = false;
                        if (!m_attributes.TryGetValue(ShowScrollbarSchemaName, out oldval))
                        {
                            AomAttribute att;
                            if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.WarningMessage.ShowScrollbar", out att))
                            {
                                // As with ShowAsBanner, a default that Convert.ToBoolean cannot
                                // parse throws here, before OnChanging runs or anything is stored.
                                oldval = Convert.ToBoolean(att.Default);
                                usedefault = true;
                            }
                        }
                        ValroTro.Aom.Events.PropertyArgs cea = new ValroTro.Aom.Events.PropertyArgs(this, ShowScrollbarSchemaName, true, value, oldval, usedefault);
                        OnChanging(this, cea);

                        // The boolean is stored boxed under the short name, which is the same key
                        // the getter checks first.
                        m_attributes[ShowScrollbarSchemaName] = value;
                        ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                        try
                        {
                            if (tm != null)
                            {
                                tm.BeginTransaction();
                            }

                            cea.Type = ValroTro.Aom.Events.Action.Set;
                            OnChanged(this, cea);
                            OnPropertyChanged(ShowScrollbarSchemaName);

                            if (tm != null)
                            {
                                tm.Commit();
                            }
                        }
                        catch (Exception e)
                        {
                            if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                            {
                                if (tm != null)
                                {
                                    tm.Undo();
                                }
                            }
                            else
                            {
                                if (tm != null)
                                {
                                    tm.Rollback();
                                }
                            }
                            // Both cleanup branches end here, so the failure always reaches the
                            // caller whichever path was taken.
                            throw e;
                        }
                    }
                }

                #endregion AomXmlAttributeAttributes

            #endregion AomXmlClass

            #region Object Members

                /// <summary>
                /// Converts the value of this instance to its Xml representation.
                /// </summary>
                /// <returns>A String containing the Xml representation of the object.</returns>
                public override string ToString()
                {
                    // ToString returns the base object's Xml property rather than the type name,
                    // so logging or displaying an instance shows its serialized form.
                    return base.Xml;
                }
            #endregion Serialisation Functions
    }

    #endregion WarningMessage Object

} // UEM
