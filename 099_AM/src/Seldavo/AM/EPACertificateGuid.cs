/*
 * Schema-backed object holding a single string Identifier, created through ManufactureInstance,
 * which may defer to a configured subclass. The value lives in the base's m_attributes dictionary,
 * and reads fall back to the AM static schema default without storing it. The setter raises
 * OnChanging, stores the value, then raises OnChanged and OnPropertyChanged inside a transaction,
 * undoing or rolling back on failure.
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

    [Serializable, AomXmlClass(FullyQualifiedName = "AM.EPACertificateGuid")]
    public class EPACertificateGuid
        : AomObject
    {
        /// <summary>
        /// Hidden with new, so setting these on a base class does not redirect this class's
        /// ManufactureInstance.
        /// </summary>
        public static new Assembly SubClassAssembly = null;
        public static new string SubClassName = null;

        #region Constants

        static public new string AomStaticSchemaClassName = "AM.EPACertificateGuid";

        #endregion

        #region Constructor
        /// <summary>
        /// Protected, so instances come from ManufactureInstance, which also calls Reset.
        /// </summary>
        protected EPACertificateGuid()
            : base()
        {
        }

        public new static EPACertificateGuid ManufactureInstance()
        {
            EPACertificateGuid result = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // Called with no arguments. A result that is not an EPACertificateGuid turns into
                // null and triggers the exception below.
                result = type.InvokeMember(
                    "ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null,
                    null,
                    null) as EPACertificateGuid;

                if (result == null)
                {
                }
            }
            else
            {
                result = new EPACertificateGuid();
            }

            if (result == null)
            {
                throw new AomApplicationException(
                    "ERROR: Failed to create an instance of class EPACertificateGuid");
            }

            // Reset runs on every instance returned, whether a subclass built it or not.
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
        public const string IdentifierSchemaName = "Identifier";
        [AomXmlAttribute]
        public string Identifier
        {
            get 
            {
                object __result;

                // Convert.ToString maps a stored null to an empty string, so setting null and then
                // reading gives "", not null.
                if (m_attributes.TryGetValue(IdentifierSchemaName, out __result))
                    return Convert.ToString(__result);
                AomAttribute __attribute;

                // Unlike EPACertificate.EPACertIdentifier, the default is returned without being
                // written to m_attributes. Each read therefore consults the schema again until a
                // value is set.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out __attribute))
                {
                    return Convert.ToString(__attribute.Default);
                }

                throw new ApplicationException("ERROR: The attribute " +
                    "\'AM.EPACertificateGuid.Identifier\' is not defined in the static schema " +
                    "Seldavo.AMSchema.Definition.Static. This can only happen if there is a " +
                    "problem with the code generator or you have manually modified the code. ");
            }
            set 
            {
                object __oldvalue;
                bool __usedefaultvalueOnGet = false;

                if (!m_attributes.TryGetValue(IdentifierSchemaName, out __oldvalue))
                {
                    AomAttribute __attribute;

                    // No value is stored yet, so the default, as a string, is reported as the old
                    // value with the default flag set.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out __attribute))
                    {
                        __oldvalue = Convert.ToString(__attribute.Default);
                        __usedefaultvalueOnGet = true;
                    }
                }
                PropertyArgs __e =
                    new PropertyArgs(
                        this,
                        IdentifierSchemaName,
                        true,
                        value,
                        __oldvalue,
                        __usedefaultvalueOnGet);

                base.OnChanging(this, __e);
                // The value is stored as given, with no conversion. A failing OnChanging above
                // leaves the old value in place.
                m_attributes[IdentifierSchemaName] = value;

                Manager __transactionMgr = base.TransactionManager;

                try
                {
                    if (__transactionMgr != null)
                        __transactionMgr.BeginTransaction();
                    __e.Type = Action.Set;
                    base.OnChanged(this, __e);
                    base.OnPropertyChanged(IdentifierSchemaName);
                    if (__transactionMgr != null)
                        __transactionMgr.Commit();
                }
                catch (Exception __ex)
                {
                    // Business-rule violations are undone and other failures are rolled back; the
                    // exception is rethrown either way.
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
