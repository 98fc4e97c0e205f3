/*
 * Schema-backed name/value pair of strings, created through ManufactureInstance, which can defer
 * to a configured subclass and calls Reset on each instance it returns. Both properties share one
 * pattern: a read returns the value stored in m_attributes, or else the AM static schema default,
 * converted with Convert.ToString and not cached. A write raises OnChanging and stores the raw
 * value, then raises OnChanged and OnPropertyChanged inside a transaction from TransactionManager.
 * A business-rule violation is undone and any other failure is rolled back before the exception is
 * rethrown.
 */
namespace Seldavo.AM
{
    using System;
    using System.Reflection;
    using System.ComponentModel;
    using ValroTro.Aom;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Xml;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using Action = ValroTro.Aom.Events.Action;

    [Serializable, AomXmlClass(FullyQualifiedName = "AM.EngineeringKey")]
    public class EngineeringKey
        : AomObject
    {
        /// <summary>
        /// Hidden with new, so this class has its own redirect target. Both must be set, with a
        /// non-empty name, for the redirect to apply.
        /// </summary>
        public static new Assembly SubClassAssembly = null;
        public static new string SubClassName = null;

        #region Constants

        static public new string AomStaticSchemaClassName = "AM.EngineeringKey";

        #endregion

        #region Constructor
        /// <summary>
        /// Protected, so instances come from ManufactureInstance.
        /// </summary>
        protected EngineeringKey()
            : base()
        {
        }

        public new static EngineeringKey ManufactureInstance()
        {
            EngineeringKey result = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // Static call on the named type with no arguments; the as cast turns a result of
                // the wrong type into null.
                result = type.InvokeMember(
                    "ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null,
                    null,
                    null) as EngineeringKey;

                if (result == null)
                {
                }
            }
            else
            {
                result = new EngineeringKey();
            }

            // A null result from either path throws instead of being returned.
            if (result == null)
            {
                throw new AomApplicationException(
                    "ERROR: Failed to create an instance of class EngineeringKey");
            }

            result.Reset();
            return result;
        }
        #endregion

        #region written properties
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return AomStaticSchemaClassName;
            }
        }

        [CategoryAttribute("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        #endregion
        #region normal properties
        /// <summary>
        /// Dictionary key and event property name for Name.
        /// </summary>
        public const string NameSchemaName = "Name";
        [AomXmlAttribute]
        public string Name
        {
            get 
            {
                object __result;

                // Convert.ToString turns a stored null into an empty string.
                if (m_attributes.TryGetValue(NameSchemaName, out __result))
                    return Convert.ToString(__result);
                AomAttribute __attribute;

                // The default is read from the schema on every call until a value is set; it is
                // not written back.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out __attribute))
                    return Convert.ToString(__attribute.Default);

                // Reached only when the schema has no AM.EngineeringKey.Name entry.
                throw new ApplicationException("ERROR: The attribute " +
                    "\'AM.EngineeringKey.Name\' is not defined in the static schema " +
                    "Seldavo.AMSchema.Definition.Static. This can only happen if there is a " +
                    "problem with the code generator or you have manually modified the code. ");
            }
            set 
            {
                object __oldvalue;
                bool __usedefaultvalueOnGet = false;

                // When nothing is stored, the old value reported is the schema default and the
                // flag marks it as a default. If the schema lacks the entry, the old value stays
                // null and the flag stays false.
                if (!m_attributes.TryGetValue(NameSchemaName, out __oldvalue))
                {
                    AomAttribute __attribute;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out __attribute))
                    {
                        __oldvalue = Convert.ToString(__attribute.Default);
                        __usedefaultvalueOnGet = true;
                    }
                }
                PropertyArgs __e =
                    new PropertyArgs(
                        this,
                        NameSchemaName,
                        true,
                        value,
                        __oldvalue,
                        __usedefaultvalueOnGet);

                // Runs before the store, so a throw here leaves the previous value in place.
                base.OnChanging(this, __e);
                m_attributes[NameSchemaName] = value;

                Manager __transactionMgr = base.TransactionManager;

                // The store above comes before BeginTransaction. Without a manager, the catch only
                // rethrows, and nothing in this setter puts the old value back.
                try
                {
                    if (__transactionMgr != null)
                        __transactionMgr.BeginTransaction();
                    __e.Type = Action.Set;
                    base.OnChanged(this, __e);
                    base.OnPropertyChanged(NameSchemaName);
                    if (__transactionMgr != null)
                        __transactionMgr.Commit();
                }
                catch (Exception __ex)
                {
                    // Undo handles business-rule violations and Rollback handles anything else;
                    // both paths rethrow.
                    if (__ex is AomBusinessRuleViolationException)
                    {
                        if (__transactionMgr != null)
                            __transactionMgr.Undo();
                    }
                    else
                    {
                        if (__transactionMgr != null)
                            __transactionMgr.Rollback();
                    }
                    throw __ex;
                }
            }
        }

        /// <summary>
        /// Dictionary key and event property name for Value, which follows the same read and write
        /// rules as Name.
        /// </summary>
        public const string ValueSchemaName = "Value";
        [AomXmlAttribute]
        public string Value
        {
            get 
            {
                object __result;

                // Example: after Value = null, the stored null reads back as "".
                if (m_attributes.TryGetValue(ValueSchemaName, out __result))
                    return Convert.ToString(__result);
                AomAttribute __attribute;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out __attribute))
                    return Convert.ToString(__attribute.Default);

                throw new ApplicationException("ERROR: The attribute " +
                    "\'AM.EngineeringKey.Value\' is not defined in the static schema " +
                    "Seldavo.AMSchema.Definition.Static. This can only happen if there is a " +
                    "problem with the code generator or you have manually modified the code. ");
            }
            set 
            {
                object __oldvalue;
                bool __usedefaultvalueOnGet = false;

                if (!m_attributes.TryGetValue(ValueSchemaName, out __oldvalue))
                {
                    AomAttribute __attribute;

                    // Same default lookup as in Name, under AM.EngineeringKey.Value.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out __attribute))
                    {
                        __oldvalue = Convert.ToString(__attribute.Default);
                        __usedefaultvalueOnGet = true;
                    }
                }
                PropertyArgs __e =
                    new PropertyArgs(
                        this,
                        ValueSchemaName,
                        true,
                        value,
                        __oldvalue,
                        __usedefaultvalueOnGet);

                // Notification order is OnChanging, then the store, then OnChanged and
                // OnPropertyChanged within the transaction.
                base.OnChanging(this, __e);
                m_attributes[ValueSchemaName] = value;

                Manager __transactionMgr = base.TransactionManager;

                try
                {
                    if (__transactionMgr != null)
                        __transactionMgr.BeginTransaction();
                    __e.Type = Action.Set;
                    base.OnChanged(this, __e);
                    base.OnPropertyChanged(ValueSchemaName);
                    if (__transactionMgr != null)
                        __transactionMgr.Commit();
                }
                catch (Exception __ex)
                {
                    if (__ex is AomBusinessRuleViolationException)
                    {
                        if (__transactionMgr != null)
                            __transactionMgr.Undo();
                    }
                    else
                    {
                        if (__transactionMgr != null)
                            __transactionMgr.Rollback();
                    }
                    throw __ex;
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Yields the Xml serialization.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    }
}
