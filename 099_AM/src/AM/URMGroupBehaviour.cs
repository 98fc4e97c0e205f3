/*
 * Defines a schema-backed object that holds a display name, an SID string and an Action enum
 * value. The values are kept in the base's m_attributes and m_enums maps under the short schema
 * names below. Reads fall back to the default in AMSchema.Definition.Static when nothing has been
 * stored, and they throw if the schema lacks the entry. Every setter follows one sequence: capture
 * the old value, raise OnChanging, store, then raise OnChanged and OnPropertyChanged inside a
 * transaction when a TransactionManager exists. Instances come from ManufactureInstance, which may
 * build a registered subclass by reflection and calls Reset before returning.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;

namespace AM
{
    [Serializable]
    [AomXmlClassAttribute( FullyQualifiedName = "AM.URMGroupBehaviour" )]
    public class URMGroupBehaviour : AomObject
    {        
        #region member attributes

        /// <summary>
        /// This is process-wide static state: when both this field and SubClassName are set,
        /// ManufactureInstance builds the named type from this assembly instead of
        /// URMGroupBehaviour itself.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// These short names serve as the dictionary keys for stored values and as the property
        /// name passed in change events, while the schema lookups use the longer
        /// 'AM.URMGroupBehaviour.' forms.
        /// </summary>
        public const string DisplayNameSchemaName = "DisplayName";
        public const string SIDSchemaName = "SID";
        public const string ActionSchemaName = "Action";
        
        #endregion
        
        /// <summary>
        /// The constructor is protected, so outside code creates instances through
        /// ManufactureInstance, which also runs Reset.
        /// </summary>
        protected URMGroupBehaviour()
        {
            
        }

        public new static URMGroupBehaviour ManufactureInstance()
        {
            URMGroupBehaviour obj = null;

            // The subclass path needs an assembly and a non-empty name, otherwise the base class
            // is built directly.
            if (URMGroupBehaviour.SubClassAssembly != null && URMGroupBehaviour.SubClassName != null && URMGroupBehaviour.SubClassName.Length > 0)
            {
                Type t = URMGroupBehaviour.SubClassAssembly.GetType(URMGroupBehaviour.SubClassName);
                // This calls the subclass's static ManufactureInstance through reflection with no
                // arguments; the 'as' cast yields null for a result that is not a
                // URMGroupBehaviour, and the check below turns that into an
                // AomApplicationException.
                obj = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMGroupBehaviour;
            }
            else
            {
                obj = new URMGroupBehaviour();
            }

            if (obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMGroupBehaviour");
            }
            
            // Reset runs on both creation paths, including on objects that a subclass factory
            // produced.
            obj.Reset();

            return obj;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.URMGroupBehaviour";
            }
        }

        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return global::AM.AMSchema.Definition;
            }
        }

        
        
        #region member attributes

        /// <summary>
        /// This holds the same class name as AomSchemaClassName but is reachable without an
        /// instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.URMGroupBehaviour";
        #endregion

        
        #region Attributes

     
        [AomXmlAttribute()]
        public string DisplayName
        {
            get
            {
                object value = null;

                // A stored value wins: after DisplayName = "Ops", the getter returns "Ops" without
                // consulting the schema.
                if (m_attributes.TryGetValue(DisplayNameSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else
                {
                    AomAttribute schemaAttribute = null;

                    // When nothing is stored, the schema default is converted and returned but not
                    // written into m_attributes, so a later setter still reports isDefault as
                    // true.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.DisplayName", out schemaAttribute))
                    {
                        return Convert.ToString(schemaAttribute.Default);
                    }

                    throw new ApplicationException("ERROR: The attribute 'AM.URMGroupBehaviour.DisplayName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }

            set
            {
                object o = null;
                bool isDefault = false;

                // The previous value for the event comes from m_attributes or, if absent, from the
                // schema default, and in that case isDefault flags that the old value was never
                // explicitly assigned.
                if (!m_attributes.TryGetValue(DisplayNameSchemaName, out o))
                {
                    AomAttribute schemaAttribute = null;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.DisplayName", out schemaAttribute))
                    {
                        o = Convert.ToString(schemaAttribute.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, DisplayNameSchemaName, true, value, o, isDefault);
                // OnChanging runs before the new value is stored, so an exception from it leaves
                // m_attributes unchanged.
                OnChanging(this, eventArgs);

                // The store happens outside the try block, and the catch below only calls Undo or
                // Rollback on the manager; it does not itself restore m_attributes.
                m_attributes[DisplayNameSchemaName] = value;

                Manager tm = TransactionManager;

                try
                {
                    // With no TransactionManager, the events still fire, only without a
                    // surrounding transaction.
                    if (tm != null) { tm.BeginTransaction(); }
                    eventArgs.Type = ValroTro.Aom.Events.Action.SetProp;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(DisplayNameSchemaName);
                    if (tm != null) { tm.Commit(); }
                }
                catch (Exception e)
                {
                    // A business rule violation is answered with Undo and any other exception with
                    // Rollback; either way the exception is rethrown to the caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) { tm.Undo(); }
                    }
                    else
                    {
                        if (tm != null) { tm.Rollback(); }
                    }

                    throw e;
                }
            }
        }
        
        [AomXmlAttribute()]
        public string SID
        {
            get
            {
                object value = null;

                if (m_attributes.TryGetValue(SIDSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else
                {
                    AomAttribute schemaAttribute = null;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.SID", out schemaAttribute))
                    {
                        return Convert.ToString(schemaAttribute.Default);
                    }

                    throw new ApplicationException("ERROR: The attribute 'AM.URMGroupBehaviour.SID' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }

            // This setter follows the same sequence as the DisplayName setter, keyed by
            // SIDSchemaName and the 'AM.URMGroupBehaviour.SID' schema entry.
            set
            {
                object o = null;
                bool isDefault = false;

                if (!m_attributes.TryGetValue(SIDSchemaName, out o))
                {
                    AomAttribute schemaAttribute = null;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMGroupBehaviour.SID", out schemaAttribute))
                    {
                        o = Convert.ToString(schemaAttribute.Default);
                        isDefault = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, SIDSchemaName, true, value, o, isDefault);
                OnChanging(this, eventArgs);

                m_attributes[SIDSchemaName] = value;

                Manager tm = TransactionManager;

                try
                {
                    if (tm != null) { tm.BeginTransaction(); }
                    eventArgs.Type = ValroTro.Aom.Events.Action.SetProp;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(SIDSchemaName);
                    if (tm != null) { tm.Commit(); }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) { tm.Undo(); }
                    }
                    else
                    {
                        if (tm != null) { tm.Rollback(); }
                    }

                    throw e;
                }
            }
        }
        #endregion
        
        #region Enums

        [AomXmlEnumAttribute(
                   Type = "Integer"
                )]
        public URMGroupAction Action
        {
            get
            {
                object value = null;

                if (m_enums.TryGetValue(ActionSchemaName, out value))
                {
                    // Stored values go through ToString and Enum.Parse, so an entry holding a
                    // URMGroupAction, its member name or its numeric text all yield the enum; text
                    // that is neither a name nor a number makes Enum.Parse throw.
                    return (URMGroupAction)Enum.Parse(typeof(URMGroupAction), value.ToString());
                }
                else
                {
                    AomEnum schemaAttribute = null;

                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMGroupBehaviour.Action", out schemaAttribute))
                    {
                        // The fallback parses the schema enum's Value rather than a Default,
                        // mirroring the stored-value path.
                        return (URMGroupAction)Enum.Parse(typeof(URMGroupAction), schemaAttribute.Value.ToString());
                    }

                    throw new ApplicationException("ERROR: The enum 'AM.URMGroupBehaviour.Action' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }

            set
            {
                // Validation comes first, so a value that URMGroupActionHelpers rejects throws
                // with the allowed list in the message before any event fires or anything is
                // stored.
                if (!URMGroupActionHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMGroupActionHelpers.AllowedValues);
                }

                object o = null;
                bool isDefault = false;

                if (!m_enums.TryGetValue(ActionSchemaName, out o))
                {
                    AomEnum schemaAttribute = null;

                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMGroupBehaviour.Action", out schemaAttribute))
                    {
                        isDefault = true;
                        // The schema default is parsed into URMGroupAction here, so events carry
                        // an enum as the old value rather than the raw schema value.
                        o = (URMGroupAction)Enum.Parse(typeof(URMGroupAction), schemaAttribute.Value.ToString());

                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, ActionSchemaName, true, value, o, isDefault);
                OnChanging(this, eventArgs);

                // The enum itself is stored, and the getter's ToString and Enum.Parse round-trip
                // turns it back into the same member.
                m_enums[ActionSchemaName] = value;

                Manager tm = TransactionManager;

                try
                {
                    if (tm != null) { tm.BeginTransaction(); }
                    eventArgs.Type = ValroTro.Aom.Events.Action.SetProp;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ActionSchemaName);
                    if (tm != null) { tm.Commit(); }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) { tm.Undo(); }
                    }
                    else
                    {
                        if (tm != null) { tm.Rollback(); }
                    }

                    throw e;
                }
            }
        }
        #endregion
        
        /// <summary>
        /// This returns the object's Xml text instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
        }
    }
}
