/*
 * Models the AM.ApplicationGroupReference schema element, a RuleItem that points to an application
 * group by name. The name is kept as the Group attribute in the inherited m_attributes dictionary.
 * While unset, the default declared in AMSchema.Definition.Static stands in for it. GroupObject
 * turns the name into the referenced ApplicationGroup by asking the transaction manager's
 * AM.ApplicationGroups.Resolver on every read. Setting Group raises OnChanging, then OnChanged and
 * OnPropertyChanged inside a transaction.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
    /// <summary>
    /// This class encapsulates the XML element 'ApplicationGroupReference' in the actual XML schema.
    /// </summary>

    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.ApplicationGroupReference")]
    public class ApplicationGroupReference : RuleItem
    {
        /// <summary>
        /// Setting this and a non-empty SubClassName redirects ManufactureInstance to that
        /// subclass.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static String SubClassName;
        public static String AomStaticSchemaClassName = "AM.ApplicationGroupReference";
        /// <summary>
        /// Used as the key in m_attributes and as the property name in change events and reference
        /// resolution.
        /// </summary>
        public const String GroupSchemaName = "Group";

        #region Constructors/CCs

        // ++++++ Protected ++++++++++++
        protected ApplicationGroupReference() : base()
        {
        }


        // ++++++ Public ++++++++++++
        public static ApplicationGroupReference ManufactureInstance()
        {
            ApplicationGroupReference newApplicationGroupReference = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                // Manufacture the instance using a dynamically loaded object assembly
                Type lType = SubClassAssembly.GetType(SubClassName);
                // Invokes the subclass's static ManufactureInstance with no arguments. The as cast
                // yields null for any other type, and the check below turns that null into an
                // exception.
                newApplicationGroupReference = lType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ApplicationGroupReference;
            }
            else
            {
                // Manufacture the instance as per normal
                newApplicationGroupReference = new ApplicationGroupReference();
            }
            if (newApplicationGroupReference == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupReference");
            }
            // Reset runs on both creation routes.
            newApplicationGroupReference.Reset();
            return newApplicationGroupReference;
        }
        #endregion
        #region Properties

        [CategoryAttribute("Aom Schema Definition")]
        public override String AomSchemaClassName
        {
            get
            {
                return "AM.ApplicationGroupReference";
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
        [AomXmlAttributeAttribute()]
        public String  Group
        {
            get
            {
                object lValue;
                // A stored value goes through Convert.ToString, so any stored object comes back as
                // text.
                if (m_attributes.TryGetValue(GroupSchemaName, out lValue)) { return (Convert.ToString(lValue)); }

                AomAttribute lDefaultValue;
                // When nothing is stored, the static schema default is returned. The value read is
                // not written back into m_attributes.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.Group", out lDefaultValue)) { return (Convert.ToString(lDefaultValue.Default)); }
                throw new ApplicationException("ERROR: The attribute 'AM.ApplicationGroupReference.Group' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object lCurrentValue;
                Boolean isNull = false;
                // If the attribute was never set, the schema default stands in as the old value
                // and isNull is true, so handlers can tell a first assignment from a change. If
                // the schema lacks the entry, the old value stays null and isNull stays false.
                if (!m_attributes.TryGetValue(GroupSchemaName, out lCurrentValue))
                {
                    AomAttribute lDefaultValue;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.Group", out lDefaultValue))
                    {
                        lCurrentValue = Convert.ToString(lDefaultValue.Default);
                        isNull = true;
                    }
                }
                PropertyArgs lArgs = new PropertyArgs(this, GroupSchemaName, true, value, lCurrentValue, isNull);
                // Raised before m_attributes is written, so a throwing handler leaves the old
                // value in place.
                OnChanging(this, lArgs);
                // Any string, null included, is stored as given. There is no ownership check
                // because the value is plain text.
                m_attributes[GroupSchemaName] = value;
                Manager lTransactionManager = TransactionManager;
                try
                {
                    if (lTransactionManager != null) { lTransactionManager.BeginTransaction(); }
                    lArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, lArgs);
                    OnPropertyChanged(GroupSchemaName);
                    if (lTransactionManager != null) { lTransactionManager.Commit(); }
                }
                catch (Exception e)
                {
                    // Business-rule violations are undone and other failures rolled back. Either
                    // way the exception is rethrown.
                    if (e is AomBusinessRuleViolationException) { if (lTransactionManager != null) { lTransactionManager.Undo(); } }
                    else 
                    { if (lTransactionManager != null) { lTransactionManager.Rollback(); } }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Gets the reference to a AM.ApplicationGroup Object instance referenced
        /// by the Group attribute.
        /// </summary>

        [AomObjectReferenceAttribute (ReferenceResolver="AM.ApplicationGroups.Resolver", ReferenceType="AM.ApplicationGroup", AttributeName="Group")]
        [Browsable(false)]
        public ApplicationGroup  GroupObject
        {
            // Every read asks the resolver again, with this object and the Group attribute name,
            // so the result follows the current Group value. A result that is not an
            // ApplicationGroup comes back as null.
            get
            {
                ApplicationGroup lObject = m_transactionManager.ResolveReference("AM.ApplicationGroups.Resolver", GroupSchemaName, this) as ApplicationGroup;
                return lObject;
            }
            // Assignments are ignored. To point at another group, set Group instead.
            set
            {
            }
        }        
        #endregion

        #region Methods

        // Override System.Object.ToString()
        public override String ToString()
        {
            // Returns the serialized Xml.
            return Xml;
        }
        #endregion
    }
}
