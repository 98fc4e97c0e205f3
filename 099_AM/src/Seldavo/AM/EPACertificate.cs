/*
 * Defines a schema-backed object that holds a string identifier and one child DigitalCertificate,
 * built through ManufactureInstance rather than its protected constructor. Scalar values live in
 * the base's m_attributes dictionary and the child lives in m_objects; reads fall back to the
 * static AMSchema definition when nothing is stored. Each setter raises OnChanging before writing,
 * then raises OnChanged and OnPropertyChanged inside a transaction from TransactionManager. On
 * success it commits; on failure it undoes or rolls back and then rethrows. ToString yields the
 * object's Xml.
 */
namespace Seldavo.AM
{
    using System;
    using System.Reflection;
    using System.Collections.Generic;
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

    [Serializable, AomXmlClass(FullyQualifiedName = "AM.EPACertificate")]
    public class EPACertificate
        : AomObject
    {
        /// <summary>
        /// Declared with new, so this pair belongs to this class alone. ManufactureInstance hands
        /// construction to SubClassName in SubClassAssembly only when both are set and the name is
        /// not empty.
        /// </summary>
        public static new Assembly SubClassAssembly = null;
        public static new string SubClassName = null;

        #region Constants

        /// <summary>
        /// Returned by AomSchemaClassName as this class's name in the AM schema.
        /// </summary>
        static public new string AomStaticSchemaClassName = "AM.EPACertificate";

        #endregion

        #region Constructor
        /// <summary>
        /// Protected, so instances come from ManufactureInstance, which also calls Reset on them.
        /// </summary>
        protected EPACertificate()
            : base()
        {
        }

        public new static EPACertificate ManufactureInstance()
        {
            EPACertificate result = null;
            // Example: SubClassAssembly is set but SubClassName is an empty string, so the Length
            // check fails and a plain EPACertificate is built instead.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // Calls a static ManufactureInstance on the named type with no target and no
                // arguments. A result that is not an EPACertificate becomes null through the as
                // cast.
                result = type.InvokeMember(
                    "ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null,
                    null,
                    null) as EPACertificate;

                if (result == null)
                {
                }
            }
            else
            {
                result = new EPACertificate();
            }

            // Both paths end here: a null result throws, and otherwise Reset runs on the new
            // instance before it is returned.
            if (result == null)
            {
                throw new AomApplicationException(
                    "ERROR: Failed to create an instance of class EPACertificate");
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
        /// Key under which the value sits in m_attributes, and the property name passed to the
        /// change events.
        /// </summary>
        public const string EPACertIdentifierSchemaName = "EPACertIdentifier";
        [AomXmlAttribute]
        public string EPACertIdentifier
        {
            get 
            {
                object __result;

                if (m_attributes.TryGetValue(EPACertIdentifierSchemaName, out __result))
                    return (string)__result;
                AomAttribute __attribute;

                // Nothing is stored yet, so the schema default passes through
                // GUID.CreateGUIDStringFromString and the output is written to m_attributes. The
                // first read therefore fixes the value, and later reads return it from the
                // dictionary.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out __attribute))
                {
                    string result;

                    GUID.CreateGUIDStringFromString(__attribute.Default, out result);
                    m_attributes[EPACertIdentifierSchemaName] = result;
                    return result;
                }

                // Reached only when the static schema has no entry for this attribute.
                throw new ApplicationException("ERROR: The attribute " +
                    "\'AM.EPACertificate.EPACertIdentifier\' is not defined in the static schema " +
                    "Seldavo.AMSchema.Definition.Static. This can only happen if there is a " +
                    "problem with the code generator or you have manually modified the code. ");
            }
            set 
            {
                string __value;

                // The incoming value is converted by GUID.CreateGUIDStringFromString before
                // storage, so the stored and reported value is that output, not the raw argument.
                GUID.CreateGUIDStringFromString(value, out __value);
                object __oldvalue;
                bool __usedefaultvalueOnGet = false;

                // When nothing is stored, handlers are told the old value is the raw schema
                // default, and the flag marks it as a default. If the schema lacks the entry, the
                // old value stays null.
                if (!m_attributes.TryGetValue(EPACertIdentifierSchemaName, out __oldvalue))
                {
                    AomAttribute __attribute;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out __attribute))
                    {
                        __oldvalue = __attribute.Default;
                        __usedefaultvalueOnGet = true;
                    }
                }
                PropertyArgs __e =
                    new PropertyArgs(
                        this,
                        EPACertIdentifierSchemaName,
                        true,
                        __value,
                        __oldvalue,
                        __usedefaultvalueOnGet);

                // OnChanging runs before the write, so an exception here leaves m_attributes
                // unchanged.
                base.OnChanging(this, __e);
                m_attributes[EPACertIdentifierSchemaName] = __value;

                Manager __transactionMgr = base.TransactionManager;

                // The write above happens before this try. With no transaction manager, the catch
                // only rethrows, and nothing in this setter restores the previous value.
                try
                {
                    if (__transactionMgr != null)
                        __transactionMgr.BeginTransaction();
                    __e.Type = Action.Set;
                    base.OnChanged(this, __e);
                    base.OnPropertyChanged(EPACertIdentifierSchemaName);
                    if (__transactionMgr != null)
                        __transactionMgr.Commit();
                }
                catch (Exception __ex)
                {
                    // A business-rule violation is undone through the manager and any other
                    // exception is rolled back; both then propagate to the caller.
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
        /// The child is kept in m_objects rather than m_attributes and is serialized as an XML
        /// object. Browsable(false) hides it from property grids.
        /// </summary>
        public const string CertificateSchemaName = "Certificate";
        [AomXmlObject]
        [Browsable(false)]
        public DigitalCertificate Certificate
        {
            get 
            {
                object __result;

                if (m_objects.TryGetValue(CertificateSchemaName, out __result))
                    return (DigitalCertificate)__result;

                // Nothing is stored, so a new DigitalCertificate is made, stored and subscribed.
                // Reading the property therefore creates the child on first access.
                DigitalCertificate __output = DigitalCertificate.ManufactureInstance();

                if (__output != null)
                {
                    m_objects[CertificateSchemaName] = __output;
                    SubscribeToChildObject(CertificateSchemaName, __output);
                }
                return __output;
            }
            set 
            {
                // A value already flagged IsOwned is refused before any event fires; null is
                // accepted.
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();
                object __oldvalue;
                bool __usedefaultvalueOnGet = false;

                m_objects.TryGetValue(CertificateSchemaName, out __oldvalue);
                // The default flag comes from IsObjectNull, not from the schema as it does for
                // scalar attributes.
                __usedefaultvalueOnGet = IsObjectNull(CertificateSchemaName); 
                PropertyArgs __e =
                    new PropertyArgs(
                        this,
                        CertificateSchemaName,
                        true,
                        value,
                        __oldvalue,
                        __usedefaultvalueOnGet);

                base.OnChanging(this, __e);
                // The old child loses this object's subscription before it is replaced. Example:
                // setting null removes the key, so the next get manufactures a fresh
                // DigitalCertificate.
                if (__oldvalue != null)
                    UnsubscribeFromChildObject(CertificateSchemaName);
                m_objects[CertificateSchemaName] = value;
                if (value == null) 
                    m_objects.Remove(CertificateSchemaName);
                if (value != null)
                    SubscribeToChildObject(CertificateSchemaName, value);

                Manager __transactionMgr = base.TransactionManager;

                try
                {
                    if (__transactionMgr != null)
                        __transactionMgr.BeginTransaction();
                    __e.Type = Action.Set;
                    base.OnChanged(this, __e);
                    base.OnPropertyChanged(CertificateSchemaName);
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
        /// Returns the Xml serialization of the object.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    }
}
