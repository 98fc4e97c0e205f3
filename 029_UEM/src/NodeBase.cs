/*
 * NodeBase is a schema-backed node whose persisted values live in attribute, enum and object
 * dictionaries inherited from AomObject rather than in its own fields. Each getter reads its
 * dictionary first and falls back to the default recorded in UEMObjectsSchema's static definition,
 * throwing if the schema has no entry. Each setter builds a PropertyArgs holding the new and old
 * values and raises OnChanging. It then stores the value and raises OnChanged and
 * OnPropertyChanged inside a transaction when a TransactionManager is present, committing on
 * success and undoing or rolling back on failure. Instances come from ManufactureInstance, which
 * can redirect to a subclass named in static fields and then calls Reset. CutState and Expanded
 * are plain fields outside the schema that raise no events.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using UEMObjects.Schema;
using UEM;
using Action = ValroTro.Aom.Events.Action;






namespace UEM
{
    /// <summary>
    /// The AomXmlClass name matches AomSchemaClassName and AomStaticSchemaClassName below; all
    /// three use "UEM.NodeBase", so a rename must change every one.
    /// </summary>
    [global::System.Serializable]
    [AomXmlClass(FullyQualifiedName="UEM.NodeBase")]
    public class NodeBase : AomObject
    {

        #region Private Data

        /// <summary>
        /// Backing field for CutState; it is held only in this object and never goes through the
        /// attribute dictionaries, change events or transactions.
        /// </summary>
        private bool m_CutState = false;
        /// <summary>
        /// Backing field for Expanded; like m_CutState it bypasses the schema dictionaries, events
        /// and transactions.
        /// </summary>
        private bool m_Expanded = false; 
        #endregion //Private Data

        #region ToString

        /// <summary>
        /// Returns the inherited Xml property, so string concatenation and debugger displays show
        /// that text instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion //ToString

        #region Constructors


        /// <summary>
        /// Protected so outside code must go through ManufactureInstance, which also calls Reset on
        /// the new object; a subclass can still chain to this constructor.
        /// </summary>
        protected NodeBase()
        {
        }



        /// <summary>
        /// Factory for nodes: when SubClassAssembly and a non-empty SubClassName are both set,
        /// creation is delegated to that subclass's own static ManufactureInstance; otherwise a
        /// plain NodeBase is built. Either way the result is checked and reset before it is
        /// returned.
        /// </summary>
        public static NodeBase ManufactureInstance()
        {
            NodeBase ret = null;
            // All three checks must pass: an empty SubClassName counts as not set, and a name
            // without an assembly is ignored, so the plain NodeBase branch is used.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                // Reflection calls the subclass's parameterless static ManufactureInstance; the
                // "as" cast turns any result that is not a NodeBase into null, which the check
                // below rejects.
                ret = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as NodeBase;
            }
            else
            {
                // use this base type if none can be retrieved
                ret = new NodeBase();
            }

            // Catches both a subclass factory that returned null and one that returned an object
            // of an unrelated type.
            if (ret == null) throw new AomApplicationException("ERROR: Failed to create an instance of class NodeBase");
            // Reset runs after creation on both branches, so a caller always receives values as
            // the schema defines them, whichever factory built the object.
            ret.Reset(); // ensures values set to those defined in schema
            return ret;
        }
        #endregion //Constructors
        
    #region attributes / events / associations /catalogues

        /// <summary>
        /// Name under which this class is looked up in the schema definition; it matches the prefix
        /// of the "UEM.NodeBase.*" keys used by every property below.
        /// </summary>
        [global::System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get {  return "UEM.NodeBase"; } }
        /// <summary>
        /// All schema lookups in this class go through UEMObjectsSchema.Definition.Static, the same
        /// definition exposed here.
        /// </summary>
        [global::System.ComponentModel.Category("Aom Schema Definition")]
        public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return UEMObjectsSchema.Definition; } }

        /// <summary>
        /// Integer attribute stored in m_attributes under "VersionNumber"; the getter converts with
        /// Convert.ToInt32, so a stored string "3" is returned as 3.
        /// </summary>
        [AomXmlAttribute]
        public Int32 VersionNumber
        {
            get
            {
                object value;
                // A value stored by the setter or by loading wins over the schema default.
                if (m_attributes.TryGetValue(VersionNumberSchemaName, out value)) {return Convert.ToInt32(value);}

                AomAttribute attr;
                // Falls back to the schema default without writing it into m_attributes, so
                // reading never marks the attribute as set.
                if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.VersionNumber", out attr)) {return Convert.ToInt32(attr.Default);}
                // Reached only when neither the instance nor the static schema holds the
                // attribute.
                throw new ApplicationException("ERROR: The attribute \'UEM.NodeBase.VersionNumber\' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldvalue;
                bool isdefault = false;
                // When the attribute was never stored, the previous value reported to listeners is
                // the schema default and isdefault flags that it came from the schema, not from an
                // earlier assignment.
                if (!m_attributes.TryGetValue(VersionNumberSchemaName, out oldvalue))
                {
                    AomAttribute attr;
                    if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.VersionNumber", out attr))
                    {
                        oldvalue = Convert.ToInt32(attr.Default);
                        isdefault = true;
                    }
                }

                // The third argument true and the old/new pair are handed to both the changing and
                // changed events through this single PropertyArgs instance.
                PropertyArgs e = new PropertyArgs(this, VersionNumberSchemaName, true, value, oldvalue, isdefault);
                // OnChanging runs before the store, so a handler that throws here leaves
                // m_attributes untouched and no transaction is started.
                OnChanging(this, e);
                // The value is already in the dictionary when the transaction begins, so OnChanged
                // handlers and property-changed listeners see the new value.
                m_attributes[VersionNumberSchemaName] = value;

                // A null TransactionManager is allowed: the events still fire, just without begin,
                // commit or rollback.
                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    // Switching the type to Change separates this post-store notification from the
                    // OnChanging call that used the same args object.
                    e.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, e);
                    OnPropertyChanged(VersionNumberSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    // Business-rule violations raised by change handlers are undone through the
                    // transaction; any other exception triggers a rollback instead. Both are
                    // rethrown to the caller.
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }

            }
        }

        /// <summary>
        /// Text attribute whose values are passed through GUID.CreateGUIDStringFromString on the
        /// way in, and for the default, on first read.
        /// </summary>
        [AomXmlAttribute]
        public string LinkID
        {
            get
            {
                object value;
                // A stored value is cast directly to String, unlike the Convert calls used by the
                // other getters, so it must already be a string.
                if (m_attributes.TryGetValue(LinkIDSchemaName, out value)) {return (String)value;}

                AomAttribute attr;
                // Unlike the other getters, the default is normalised and then cached in
                // m_attributes, so later reads return the same string without another schema
                // lookup; this write raises no events.
                if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.LinkID", out attr)) 
                {
                    String attr_val;
                    GUID.CreateGUIDStringFromString(attr.Default, out attr_val);
                    m_attributes[LinkIDSchemaName] = attr_val;
                    return attr_val;
                }
                throw new ApplicationException("ERROR: The attribute \'UEM.NodeBase.LinkID\' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                String val;
                // The incoming value is normalised before anything else, and the normalised val,
                // not the raw value, is what listeners see and what gets stored.
                GUID.CreateGUIDStringFromString(value, out val);

                object oldvalue;
                bool isdefault = false;
                if (!m_attributes.TryGetValue(LinkIDSchemaName, out oldvalue))
                {
                    AomAttribute attr;
                    if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.LinkID", out attr))
                    {
                        // The reported old value is the raw schema default, not the normalised
                        // form the getter would have produced.
                        oldvalue = attr.Default;
                        isdefault = true;
                    }
                }

                PropertyArgs e = new PropertyArgs(this, LinkIDSchemaName, true, val, oldvalue, isdefault);
                OnChanging(this, e);
                m_attributes[LinkIDSchemaName] = val;

                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    e.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, e);
                    OnPropertyChanged(LinkIDSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }

            }
        }

        /// <summary>
        /// Plain text attribute; Convert.ToString lets any stored object be read back as text.
        /// </summary>
        [AomXmlAttribute]
        public string OriginalLinkId
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(OriginalLinkIdSchemaName, out value)) {return Convert.ToString(value);}

                AomAttribute attr;
                if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.OriginalLinkId", out attr)) {return Convert.ToString(attr.Default);}
                throw new ApplicationException("ERROR: The attribute \'UEM.NodeBase.OriginalLinkId\' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldvalue;
                bool isdefault = false;
                // Same old-value rule as the other attributes: the schema default stands in when
                // nothing has been stored yet, and isdefault records that.
                if (!m_attributes.TryGetValue(OriginalLinkIdSchemaName, out oldvalue))
                {
                    AomAttribute attr;
                    if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.OriginalLinkId", out attr))
                    {
                        oldvalue = Convert.ToString(attr.Default);
                        isdefault = true;
                    }
                }

                PropertyArgs e = new PropertyArgs(this, OriginalLinkIdSchemaName, true, value, oldvalue, isdefault);
                OnChanging(this, e);
                m_attributes[OriginalLinkIdSchemaName] = value;

                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    e.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, e);
                    OnPropertyChanged(OriginalLinkIdSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }

            }
        }

        /// <summary>
        /// Plain text attribute under "OriginID", read and written with the same
        /// dictionary-then-schema pattern as OriginalLinkId.
        /// </summary>
        [AomXmlAttribute]
        public string OriginID
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(OriginIDSchemaName, out value)) {return Convert.ToString(value);}

                AomAttribute attr;
                if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.OriginID", out attr)) {return Convert.ToString(attr.Default);}
                throw new ApplicationException("ERROR: The attribute \'UEM.NodeBase.OriginID\' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldvalue;
                bool isdefault = false;
                if (!m_attributes.TryGetValue(OriginIDSchemaName, out oldvalue))
                {
                    AomAttribute attr;
                    if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.OriginID", out attr))
                    {
                        oldvalue = Convert.ToString(attr.Default);
                        isdefault = true;
                    }
                }

                // Stores the caller's value as given; no normalisation is applied, in contrast to
                // LinkID.
                PropertyArgs e = new PropertyArgs(this, OriginIDSchemaName, true, value, oldvalue, isdefault);
                OnChanging(this, e);
                m_attributes[OriginIDSchemaName] = value;

                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    e.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, e);
                    OnPropertyChanged(OriginIDSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }

            }
        }

        /// <summary>
        /// Text attribute under "Name"; reads fall back to the schema default without storing it.
        /// </summary>
        [AomXmlAttribute]
        public string Name
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(NameSchemaName, out value)) {return Convert.ToString(value);}

                AomAttribute attr;
                if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.Name", out attr)) {return Convert.ToString(attr.Default);}
                throw new ApplicationException("ERROR: The attribute \'UEM.NodeBase.Name\' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldvalue;
                bool isdefault = false;
                if (!m_attributes.TryGetValue(NameSchemaName, out oldvalue))
                {
                    AomAttribute attr;
                    if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.Name", out attr))
                    {
                        oldvalue = Convert.ToString(attr.Default);
                        isdefault = true;
                    }
                }

                // OnPropertyChanged is raised with "Name", the same key used in m_attributes, so
                // bindings must use that key.
                PropertyArgs e = new PropertyArgs(this, NameSchemaName, true, value, oldvalue, isdefault);
                OnChanging(this, e);
                m_attributes[NameSchemaName] = value;

                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    e.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, e);
                    OnPropertyChanged(NameSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }

            }
        }

        /// <summary>
        /// Boolean attribute; Convert.ToBoolean accepts a stored bool and also a stored
        /// "True"/"False" string.
        /// </summary>
        [AomXmlAttribute]
        public bool Enabled
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(EnabledSchemaName, out value)) {return Convert.ToBoolean(value);}

                AomAttribute attr;
                if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.Enabled", out attr)) {return Convert.ToBoolean(attr.Default);}
                throw new ApplicationException("ERROR: The attribute \'UEM.NodeBase.Enabled\' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldvalue;
                bool isdefault = false;
                if (!m_attributes.TryGetValue(EnabledSchemaName, out oldvalue))
                {
                    AomAttribute attr;
                    if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.Enabled", out attr))
                    {
                        // The schema default is converted to bool before it is used as the old
                        // value, so listeners always get a bool here.
                        oldvalue = Convert.ToBoolean(attr.Default);
                        isdefault = true;
                    }
                }

                PropertyArgs e = new PropertyArgs(this, EnabledSchemaName, true, value, oldvalue, isdefault);
                OnChanging(this, e);
                m_attributes[EnabledSchemaName] = value;

                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    e.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, e);
                    OnPropertyChanged(EnabledSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }

            }
        }

        /// <summary>
        /// Boolean attribute under "StopOnFail", handled exactly like Enabled.
        /// </summary>
        [AomXmlAttribute]
        public bool StopOnFail
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(StopOnFailSchemaName, out value)) {return Convert.ToBoolean(value);}

                AomAttribute attr;
                if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.StopOnFail", out attr)) {return Convert.ToBoolean(attr.Default);}
                throw new ApplicationException("ERROR: The attribute \'UEM.NodeBase.StopOnFail\' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldvalue;
                bool isdefault = false;
                if (!m_attributes.TryGetValue(StopOnFailSchemaName, out oldvalue))
                {
                    AomAttribute attr;
                    if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.NodeBase.StopOnFail", out attr))
                    {
                        oldvalue = Convert.ToBoolean(attr.Default);
                        isdefault = true;
                    }
                }

                PropertyArgs e = new PropertyArgs(this, StopOnFailSchemaName, true, value, oldvalue, isdefault);
                OnChanging(this, e);
                // The new value replaces any earlier entry; assigning the same value still raises
                // both events.
                m_attributes[StopOnFailSchemaName] = value;

                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    e.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, e);
                    OnPropertyChanged(StopOnFailSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }

            }
        }

        /// <summary>
        /// Enum stored in m_enums rather than m_attributes; values round-trip through Enum.Parse of
        /// their string form.
        /// </summary>
        [AomXmlEnum(Type="Integer")]
        public IsCachedMode IsCached
        {
            get
            {
                object value;
                // Enum.Parse accepts both a member name and a numeric string, so a stored
                // IsCachedMode and a stored integer both come back as the matching IsCachedMode
                // value.
                if (m_enums.TryGetValue(IsCachedSchemaName, out value)) { return (IsCachedMode)Enum.Parse(typeof(IsCachedMode), value.ToString());}

                AomEnum en;
                // The schema default is read from en.Value and parsed the same way, and it is not
                // cached.
                if (UEMObjectsSchema.Definition.Static.Enums.TryGetValue("UEM.NodeBase.IsCached", out en)) {return (IsCachedMode)Enum.Parse(typeof(IsCachedMode), en.Value.ToString());}
                throw new ApplicationException("ERROR: The enum \'UEM.NodeBase.IsCached\' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {

                // Validation runs before any lookup or event, so an invalid value throws without
                // raising OnChanging or touching m_enums.
                if (!IsCachedModeHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + IsCachedModeHelpers.AllowedValues);
                }

                object oldvalue;
                bool isdefault = false;
                if (!m_enums.TryGetValue(IsCachedSchemaName, out oldvalue))
                {
                    AomEnum en;
                    if (UEMObjectsSchema.Definition.Static.Enums.TryGetValue("UEM.NodeBase.IsCached", out en))
                    {
                        isdefault = true;
                        // The old value is parsed into IsCachedMode, so listeners receive an enum
                        // rather than the raw schema value.
                        oldvalue = (IsCachedMode)Enum.Parse(typeof(IsCachedMode), en.Value.ToString());
                    }
                }

                PropertyArgs e = new PropertyArgs(this, IsCachedSchemaName, true, value, oldvalue, isdefault);
                OnChanging(this, e);
                m_enums[IsCachedSchemaName] = value;

                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    e.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, e);
                    OnPropertyChanged(IsCachedSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }

            }
        }

        /// <summary>
        /// Enum under "EventType", stored in m_enums with the same parse, validate and notify steps
        /// as IsCached.
        /// </summary>
        [AomXmlEnum(Type="Integer")]
        public EventType EventType
        {
            get
            {
                object value;
                if (m_enums.TryGetValue(EventTypeSchemaName, out value)) { return (EventType)Enum.Parse(typeof(EventType), value.ToString());}

                AomEnum en;
                if (UEMObjectsSchema.Definition.Static.Enums.TryGetValue("UEM.NodeBase.EventType", out en)) {return (EventType)Enum.Parse(typeof(EventType), en.Value.ToString());}
                throw new ApplicationException("ERROR: The enum \'UEM.NodeBase.EventType\' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {

                // EventTypeHelpers.AllowedValues is included in the exception message so the
                // caller can see the accepted set.
                if (!EventTypeHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + EventTypeHelpers.AllowedValues);
                }

                object oldvalue;
                bool isdefault = false;
                if (!m_enums.TryGetValue(EventTypeSchemaName, out oldvalue))
                {
                    AomEnum en;
                    if (UEMObjectsSchema.Definition.Static.Enums.TryGetValue("UEM.NodeBase.EventType", out en))
                    {
                        isdefault = true;
                        oldvalue = (EventType)Enum.Parse(typeof(EventType), en.Value.ToString());
                    }
                }

                PropertyArgs e = new PropertyArgs(this, EventTypeSchemaName, true, value, oldvalue, isdefault);
                OnChanging(this, e);
                m_enums[EventTypeSchemaName] = value;

                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    e.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, e);
                    OnPropertyChanged(EventTypeSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }

            }
        }

        /// <summary>
        /// Child collection of actions held in m_objects; hidden from property grids by
        /// Browsable(false).
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public ActionBaseCollection Actions
        {
            get
            {
                object value;
                // Returns the collection already attached, whether assigned earlier or created by
                // an earlier read.
                if (m_objects.TryGetValue(ActionsSchemaName, out value)) 
                {return (ActionBaseCollection)value; }
                
                ActionBaseCollection obj;
                // On first read, a fresh collection is made, stored and subscribed, so reading
                // Actions on a new node quietly attaches an empty collection without raising
                // change events.
                obj = ActionBaseCollection.ManufactureInstance();
                // If the factory returns null nothing is stored, and null is returned.
                if (obj != null) {
                    m_objects[ActionsSchemaName] = obj;
                    SubscribeToChildObject(ActionsSchemaName, obj);
                }
                return obj;
            }
            set
            {
                // A collection already owned by another object is refused before any event is
                // raised.
                if (value != null && value.IsOwned) throw new AomObjectAlreadyOwnedException();
                object oldobj;
                bool isdefault = false;
                m_objects.TryGetValue(ActionsSchemaName, out oldobj);
                // isdefault comes from IsObjectNull for the slot rather than from a schema
                // default, since object slots have no schema value.
                isdefault = IsObjectNull(ActionsSchemaName);
                PropertyArgs ev = new PropertyArgs( this, ActionsSchemaName, true, value, oldobj, isdefault);
                OnChanging(this, ev);
                // The old child is unsubscribed before the slot is replaced, so its events stop
                // reaching this node.
                if (oldobj != null) { UnsubscribeFromChildObject(ActionsSchemaName); }
                m_objects[ActionsSchemaName] = value;
                // Assigning null removes the key entirely, so the next read of Actions
                // manufactures and attaches a new empty collection.
                if (value == null) { m_objects.Remove(ActionsSchemaName); }
                // The new collection is subscribed only after it is stored, matching the order
                // used by the getter.
                if (value != null) { SubscribeToChildObject(ActionsSchemaName, value); }

                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    ev.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, ev);
                    OnPropertyChanged(ActionsSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }
            }
        }
        /// <summary>
        /// Child collection of branches, with the same lazy creation and ownership rules as
        /// Actions.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public BranchCollection Branches
        {
            get
            {
                object value;
                if (m_objects.TryGetValue(BranchesSchemaName, out value)) 
                {return (BranchCollection)value; }
                
                BranchCollection obj;
                // First read creates, stores and subscribes a BranchCollection, with no change
                // events.
                obj = BranchCollection.ManufactureInstance();
                if (obj != null) {
                    m_objects[BranchesSchemaName] = obj;
                    SubscribeToChildObject(BranchesSchemaName, obj);
                }
                return obj;
            }
            set
            {
                // Ownership check: an owned collection cannot also be attached here.
                if (value != null && value.IsOwned) throw new AomObjectAlreadyOwnedException();
                object oldobj;
                bool isdefault = false;
                m_objects.TryGetValue(BranchesSchemaName, out oldobj);
                isdefault = IsObjectNull(BranchesSchemaName);
                PropertyArgs ev = new PropertyArgs( this, BranchesSchemaName, true, value, oldobj, isdefault);
                OnChanging(this, ev);
                if (oldobj != null) { UnsubscribeFromChildObject(BranchesSchemaName); }
                m_objects[BranchesSchemaName] = value;
                // As with Actions, null clears the slot, and a later read recreates an empty
                // collection.
                if (value == null) { m_objects.Remove(BranchesSchemaName); }
                if (value != null) { SubscribeToChildObject(BranchesSchemaName, value); }

                global::ValroTro.Aom.Transactions.Manager tran = TransactionManager;
                try
                {
                    if (tran != null)
                     {
                        tran.BeginTransaction();
                     }
                    ev.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, ev);
                    OnPropertyChanged(BranchesSchemaName);
                    if (tran != null) tran.Commit();
                }
                catch (Exception except)
                {
                    if (except is AomBusinessRuleViolationException)
                    {
                     if (tran != null) tran.Undo();
                    }
                    else
                    {
                     if (tran != null) tran.Rollback();
                    }
                    throw except;
                }
            }
        }
        #endregion

        #region Schema definition


        /// <summary>
        /// Static and shared by every caller: setting it together with SubClassName redirects all
        /// later ManufactureInstance calls in the process.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly; // defines the assembly containing a derived type (only used if SubClassName is defined)
        /// <summary>
        /// Resolved with SubClassAssembly.GetType, so it must be the full type name as that method
        /// expects.
        /// </summary>
        public static string SubClassName; // defines the name for a type derived from this one (where objects of this type will be directedly manufactured)

        /// <summary>
        /// Same string as AomSchemaClassName; kept as a static field so it can be read without an
        /// instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "UEM.NodeBase";
        /// <summary>
        /// These names are the keys for the instance dictionaries and for OnPropertyChanged; the
        /// schema lookups instead use "UEM.NodeBase." followed by the same name.
        /// </summary>
        public const string VersionNumberSchemaName = "VersionNumber";
        public const string LinkIDSchemaName = "LinkID";
        public const string OriginalLinkIdSchemaName = "OriginalLinkId";
        public const string OriginIDSchemaName = "OriginID";
        public const string NameSchemaName = "Name";
        public const string EnabledSchemaName = "Enabled";
        public const string StopOnFailSchemaName = "StopOnFail";
        public const string IsCachedSchemaName = "IsCached";
        public const string EventTypeSchemaName = "EventType";
        public const string ActionsSchemaName = "Actions";
        public const string BranchesSchemaName = "Branches";

     
        #endregion



        
        #region CutState
        /// <summary>
        /// UI-side flag kept only in m_CutState; setting it raises no change events and takes no
        /// part in transactions or Reset.
        /// </summary>
        public bool CutState
        {
            get
            {
                return m_CutState;
            }
            set
            {
                m_CutState = value;
            }
        } 
        #endregion  // CutState

        #region Expanded
        /// <summary>
        /// Flag held only in m_Expanded; as with CutState, changes raise no events and bypass the
        /// schema dictionaries.
        /// </summary>
        public bool Expanded
        {
            get
            {
                return m_Expanded;
            }
            set
            {
                m_Expanded = value;
            }
        } 
        #endregion  // Expanded
    }
}
