/*
 * Defines GroupRule, a Rule with two string attributes, DisplayName and SID, kept in the inherited
 * m_attributes dictionary with defaults from AMSchema.Definition.Static. ManufactureInstance
 * builds a GroupRule, or calls a registered subclass's ManufactureInstance by reflection, then
 * Resets the result. Each setter raises OnChanging, stores the value, then raises OnChanged and
 * OnPropertyChanged inside an optional transaction.
 */
using System;
using System.Xml.Xsl;
using System.Resources;
using System.ComponentModel;

// ValroTro ManagementCenter Reference Classes
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using Action = ValroTro.Aom.Events.Action;

namespace Teltero.AM
{
    /// <summary>
    /// Serialized under the AM.GroupRule XML class name, the same text used by AomSchemaClassName
    /// and as the prefix of the schema attribute keys.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.GroupRule")]
    public class GroupRule : Rule
    {
        #region Static member variables

        // These variables are used by the ManufactureInstance method to create new instances of GroupRule.  If SubClassAssembly is populated and SubClassName is
        // populated then the ManufactureInstance method will create instances based on the new type information.
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Takes effect only together with SubClassAssembly and only when non-empty; if either is
        /// left null, ManufactureInstance stays on the plain GroupRule path.
        /// </summary>
        public static string SubClassName;

        // This variable is the AOM static schema class name and is used when serializing GroupRule objects into XML. 
        // When a deriving class alters the value of this variable, the new value is serialized into XML instead of the value specified in this variable.
        // This enables the rehosting of the XML into the deriving class.
        public static string AomStaticSchemaClassName = "AM.GroupRule";
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Protected, so callers outside the class hierarchy create instances through
        /// ManufactureInstance.
        /// </summary>
        protected GroupRule() : base()
        {
        }
        #endregion
        #region Class Consumer Methods

        public static GroupRule ManufactureInstance()
        {
            GroupRule newInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Lookup the new factory type and call the manufacture instance factory method
                Type t = SubClassAssembly.GetType(SubClassName);

                // The registered type must offer a parameterless member named ManufactureInstance
                // that can be called without a target object.
                Object o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null);

                // Yields null if the subclass factory returns something that is not a GroupRule,
                // which the null check then reports as an AomApplicationException.
                newInstance = o as GroupRule;
            }
            else
            {
                newInstance = new GroupRule();
            }

            if (newInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class GroupRule");
            }
            // Reset is applied to every instance handed out, including one already built by a
            // subclass factory.
            newInstance.Reset();
            return newInstance;
        }
        #endregion

        #region AOM Properties
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                // A literal, so reassigning AomStaticSchemaClassName leaves this value unchanged.
                return "AM.GroupRule";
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

        #region Attribute Accessor Methods
        public const String DisplayNameSchemaName = "DisplayName";

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public string DisplayName
        {
            get
            {
                object a;
                // Returns the stored text when present, otherwise the schema default for
                // AM.GroupRule.DisplayName, and throws only if the schema lacks that key.
                if (m_attributes.TryGetValue("DisplayName", out a)) { return Convert.ToString(a); }

                AomAttribute topDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.DisplayName", out topDef)) { return Convert.ToString(topDef.Default); }

                throw new ApplicationException("ERROR: The attribute 'AM.GroupRule.DisplayName' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isOldValueDefault = false;
                // Before the first assignment, listeners get the schema default as the old value
                // with isOldValueDefault set.
                if (!m_attributes.TryGetValue("DisplayName", out oldValue))
                {
                    AomAttribute topDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.DisplayName", out topDef))
                    {
                        oldValue = Convert.ToString(topDef.Default);
                        isOldValueDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, "DisplayName", true, value, oldValue, isOldValueDefault);
                // Raised before storing, so a throwing changing handler leaves DisplayName
                // unchanged.
                OnChanging(this, args);

                // Written before the transaction starts, so changed handlers and property
                // listeners see the new text.
                m_attributes["DisplayName"] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();

                    args.Type = Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("DisplayName");

                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    // A business rule violation leads to Undo and any other failure to Rollback,
                    // each only when a transaction manager exists, and the exception is then
                    // rethrown.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        public const String SIDSchemaName = "SID";

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public string SID
        {
            get
            {
                object a;
                // Same fallback chain as DisplayName, keyed by SID in m_attributes and by
                // AM.GroupRule.SID in the schema.
                if (m_attributes.TryGetValue("SID", out a)) { return Convert.ToString(a); }

                AomAttribute topDef;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.SID", out topDef)) { return Convert.ToString(topDef.Default); }

                throw new ApplicationException("ERROR: The attribute 'AM.GroupRule.SID' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool isOldValueDefault = false;
                if (!m_attributes.TryGetValue("SID", out oldValue))
                {
                    AomAttribute topDef;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.SID", out topDef))
                    {
                        oldValue = Convert.ToString(topDef.Default);
                        isOldValueDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, "SID", true, value, oldValue, isOldValueDefault);
                OnChanging(this, args);

                // Stored between OnChanging and the transaction, matching the order used by
                // DisplayName.
                m_attributes["SID"] = value;

                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null) tm.BeginTransaction();

                    args.Type = Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("SID");

                    if (tm != null) tm.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                        if (tm != null) tm.Rollback();
                    }
                    throw e;
                }
            }
        }
        #endregion
        #endregion
        #region ToString Method
        public override String ToString()
        {
            // Returns the Xml serialization of the rule.
            return Xml;
        }
        #endregion
    }

}
