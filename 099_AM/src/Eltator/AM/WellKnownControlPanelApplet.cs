/*
 * Defines a serializable rule item that holds two enum settings, a policy action and a control
 * panel id, stored by schema name in the inherited m_enums map. ManufactureInstance either builds
 * the class directly or calls a configured subclass's own static ManufactureInstance through
 * reflection, then resets the result. Each setter validates the value, raises a changing event
 * carrying the previous or schema-default value, stores the new value, and raises changed events
 * inside a transaction when one is available. Getters fall back to the static schema default when
 * nothing has been stored, and throw if there is none.
 */
using System;

namespace Eltator.AM
{
    [System.Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.WellKnownControlPanelApplet")]
    public class WellKnownControlPanelApplet : RuleItem
    {
        /// <summary>
        /// SubClassAssembly and SubClassName together redirect ManufactureInstance to another type;
        /// both must be set and the name non-empty, otherwise this class itself is built.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        public const string PolicyActionSchemaName = "PolicyAction";
        public const string ControlPanelIdSchemaName = "ControlPanelId";
        /// <summary>
        /// The constructor is protected so that callers go through ManufactureInstance, which also
        /// calls Reset on the new object.
        /// </summary>
        protected WellKnownControlPanelApplet()
        {
        }
        public static WellKnownControlPanelApplet ManufactureInstance()
        {
            WellKnownControlPanelApplet theManufacturedInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type theClass = SubClassAssembly.GetType(SubClassName);
                // With only InvokeMethod given, reflection searches public static and instance
                // members, so the subclass needs a public static parameterless
                // ManufactureInstance; a result of another type becomes null through the as cast
                // and is rejected below.
                theManufacturedInstance = theClass.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as WellKnownControlPanelApplet;
            }
            else
            {
                theManufacturedInstance = new WellKnownControlPanelApplet();
            }
            if (theManufacturedInstance == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class WellKnownControlPanelApplet");
            }
            // Reset runs on every instance, including one a subclass factory has already prepared.
            theManufacturedInstance.Reset();
            return theManufacturedInstance;
        }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.WellKnownControlPanelApplet";
            }
        }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
        [ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute(Type = "Integer")]
        public ControlPanelURMPolicy PolicyAction
        {
            set
            {
                // Validation comes first, so an invalid value raises no events and leaves m_enums
                // untouched.
                if (!ControlPanelURMPolicyHelpers.IsValid(value))
                {
                    throw new System.ArgumentOutOfRangeException("value", "The \'value\' parameter is invalid. It must be one of the following: " + ControlPanelURMPolicyHelpers.AllowedValues);
                }
                object oldValue;
                bool isDefault = false;
                // The event's old value is the stored value if there is one; otherwise it is the
                // schema default with isDefault set to true; if neither exists it stays null and
                // isDefault stays false.
                if (!m_enums.TryGetValue(PolicyActionSchemaName, out oldValue))
                {
                    // Try to get the default value
                    ValroTro.Aom.Schema.Structures.AomEnum defaultValue;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.PolicyAction", out defaultValue))
                    {
                        isDefault = true;
                        // Enum.Parse accepts either a member name or a numeric string, so a
                        // default whose Value prints as "2" becomes the member whose value is 2.
                        oldValue = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), defaultValue.Value.ToString());
                    }
                }
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, PolicyActionSchemaName, true, value, oldValue, isDefault);
                // OnChanging runs before the store, so an exception from a changing handler leaves
                // the old value in place and no transaction is begun.
                OnChanging(this, e);
                // The value is written before any transaction begins, so changed handlers and
                // property-changed listeners see the new value.
                m_enums[PolicyActionSchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransaction = TransactionManager;
                try
                {
                    if (theTransaction != null)
                    {
                        theTransaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this, e);
                    OnPropertyChanged(PolicyActionSchemaName);
                    if (theTransaction != null)
                    {
                        theTransaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // A business-rule violation calls Undo on the transaction, while any other
                    // exception calls Rollback; in both cases the exception is rethrown to the
                    // caller.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (theTransaction != null)
                        {
                            theTransaction.Undo();
                        }
                    }
                    else
                    {
                        if (theTransaction != null)
                        {
                            theTransaction.Rollback();
                        }
                    }
                    throw ex;
                }
            }
            get
            {
                object value;
                // The stored object is parsed through its text, so it reads back correctly whether
                // it was kept as the enum itself or as its name or number.
                if (m_enums.TryGetValue(PolicyActionSchemaName, out value))
                {
                    return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), value.ToString());
                }
                // There isn't a value for this property but there may be a default value we can fall back on...
                ValroTro.Aom.Schema.Structures.AomEnum defaultValue;
                if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.PolicyAction", out defaultValue))
                {
                    return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), defaultValue.Value.ToString());
                }
                // This point is reached only when there is neither a stored value nor a schema
                // default for the property.
                throw new System.ApplicationException("ERROR: The enum \'AM.WellKnownControlPanelApplet.PolicyAction\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
        }
        [ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute(Type = "Integer")]
        public URMControlPanelConstant ControlPanelId
        {
            set
            {
                // This setter follows the same sequence as PolicyAction: validate, find the old or
                // default value, raise changing, store, then raise changed events under the
                // transaction.
                if (!URMControlPanelConstantHelpers.IsValid(value))
                {
                    throw new System.ArgumentOutOfRangeException("value", "The \'value\' parameter is invalid. It must be one of the following: " + URMControlPanelConstantHelpers.AllowedValues);
                }
                object oldValue;
                bool isDefault = false;
                if (!m_enums.TryGetValue(ControlPanelIdSchemaName, out oldValue))
                {
                    // Try to get the default value
                    ValroTro.Aom.Schema.Structures.AomEnum defaultValue;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.ControlPanelId", out defaultValue))
                    {
                        isDefault = true;
                        oldValue = (URMControlPanelConstant)Enum.Parse(typeof(URMControlPanelConstant), defaultValue.Value.ToString());
                    }
                }
                ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs(this, ControlPanelIdSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, e);
                m_enums[ControlPanelIdSchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransaction = TransactionManager;
                try
                {
                    if (theTransaction != null)
                    {
                        theTransaction.BeginTransaction();
                    }
                    e.Type = ValroTro.Aom.Events.Action.Modify;
                    OnChanged(this, e);
                    OnPropertyChanged(ControlPanelIdSchemaName);
                    if (theTransaction != null)
                    {
                        theTransaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (theTransaction != null)
                        {
                            theTransaction.Undo();
                        }
                    }
                    else
                    {
                        if (theTransaction != null)
                        {
                            theTransaction.Rollback();
                        }
                    }
                    throw ex;
                }
            }
            get
            {
                object value;
                if (m_enums.TryGetValue(ControlPanelIdSchemaName, out value))
                {
                    // The lookup here works the same way as the PolicyAction getter, falling back
                    // to the schema default for ControlPanelId.
                    return (URMControlPanelConstant)Enum.Parse(typeof(URMControlPanelConstant), value.ToString());
                }
                // There isn't a value for this property but there may be a default value we can fall back on...
                ValroTro.Aom.Schema.Structures.AomEnum defaultValue;
                if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WellKnownControlPanelApplet.ControlPanelId", out defaultValue))
                {
                    return (URMControlPanelConstant)Enum.Parse(typeof(URMControlPanelConstant), defaultValue.Value.ToString());
                }
                throw new System.ApplicationException("ERROR: The enum \'AM.WellKnownControlPanelApplet.ControlPanelId\' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
        }
        public override string ToString()
        {
            // The text form is the object's Xml serialization from the base class.
            return Xml;
        }
        public static string AomStaticSchemaClassName = "AM.WellKnownControlPanelApplet";
    }
}
