/*
 * Represents one Windows Store app entry as a schema-bound rule item whose values live in the base
 * class's m_attributes (strings) and m_enums (enums) dictionaries, keyed by the schema-name
 * constants. Each getter returns the stored value, else the default for that entry from the static
 * AMSchema definition, and throws if the schema lacks it. Each setter raises OnChanging and stores
 * the value. It then raises OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager is present, committing on success and undoing or rolling back on failure.
 * Instances come from ManufactureInstance, which may build a configured subclass instead and calls
 * Reset on every instance it returns.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using System.ComponentModel;
using System.Security.Principal;
using Action = ValroTro.Aom.Events.Action;

namespace Seldavo.AM
{
    /// <summary>
    /// The qualified name AM.WindowsStoreApp appears in this attribute, in
    /// AomStaticSchemaClassName, in AomSchemaClassName and as the prefix of every static-schema key
    /// below, so renaming the class in the schema means changing all of them together.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.WindowsStoreApp")]
    public class WindowsStoreApp : RuleItem
    {

        /// <summary>
        /// When both of these are set and SubClassName is non-empty, ManufactureInstance builds the
        /// named type from this assembly instead of WindowsStoreApp. They are static, so the choice
        /// applies to every instance made afterwards, including elements created through
        /// WindowsStoreAppDictionary.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static String SubClassName;

		public static String AomStaticSchemaClassName = "AM.WindowsStoreApp";

        /// <summary>
        /// These constants are the keys into m_attributes or m_enums and the property names passed
        /// to PropertyArgs and OnPropertyChanged. Changing one changes which stored entry the
        /// property reads and what name listeners see.
        /// </summary>
        public const String PublisherIDSchemaName = "PublisherID";
        public const String PublisherSchemaName = "Publisher";
        public const String PackageNameSchemaName = "PackageName";
        public const String PackageVersionSchemaName = "PackageVersion";
        public const String DisplayNameSchemaName = "DisplayName";
        public const String AppTypeSchemaName = "AppType";
        public const String VersionMatchSchemaName = "VersionMatch";

        /// <summary>
        /// Protected so callers go through ManufactureInstance, which also runs Reset; a subclass
        /// reached through SubClassName can still chain to it.
        /// </summary>
        protected WindowsStoreApp()
            : base()
            
        {
        }     
        /// <summary>
        /// Hides the base ManufactureInstance. On the subclass path the named type's own
        /// ManufactureInstance is invoked with no target and no arguments, so it must be a static
        /// parameterless method. Its result is cast with as, so a result that is not a
        /// WindowsStoreApp becomes null and is reported by the check below.
        /// </summary>
        public static new WindowsStoreApp ManufactureInstance()
        {
            WindowsStoreApp newInstance = null;

            // A partly configured pair, such as an assembly with an empty name, falls back to the
            // plain constructor.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type subType = SubClassAssembly.GetType(SubClassName);
                newInstance = subType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as WindowsStoreApp;
            }
            else
            {
                newInstance = new WindowsStoreApp();
            }


            // Catches a subclass factory that returned null or a non-WindowsStoreApp object; the
            // direct constructor path never reaches the throw.
            if (newInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class WindowsStoreApp");
            }

            // Reset comes after the null check, on both paths, so a subclass instance is reset
            // again even if its own factory already did so.
            newInstance.Reset();

            return newInstance;
        }

		/// <summary>
		/// Returns the same literal as AomStaticSchemaClassName, but as an override it is reached
		/// through a base-typed reference.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "AM.WindowsStoreApp";
			}
		}

		/// <summary>
		/// Every instance shares the single AMSchema.Definition, whose Static part also supplies
		/// the defaults read by the property getters below.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

        /// <summary>
        /// Read order: a value stored in m_attributes under PublisherID, then the Default of
        /// AM.WindowsStoreApp.PublisherID in the static schema, otherwise an ApplicationException.
        /// Convert.ToString on the stored object turns a stored null into an empty string.
        /// </summary>
        [AomXmlAttribute()]
        public virtual String PublisherID
        {
            get
            {
                object attributeValue;
                if (m_attributes.TryGetValue(PublisherIDSchemaName, out attributeValue))
                {
                    return Convert.ToString(attributeValue);
                }
                AomAttribute staticAttributeDefinition;
                // The static-schema key is the qualified class name plus the property name, not
                // PublisherIDSchemaName alone, so the two keys differ in form while naming the
                // same attribute.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp.PublisherID", out staticAttributeDefinition))
                {
                    return Convert.ToString(staticAttributeDefinition.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.WindowsStoreApp.PublisherID' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // old is the value listeners receive as the previous one: the stored entry if any,
                // else the schema default with restoring set to true. If neither exists, old stays
                // null and restoring stays false.
                object old;
                bool restoring = false;
                if (!m_attributes.TryGetValue(PublisherIDSchemaName, out old))
                {
                    AomAttribute  staticAttributeDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp.PublisherID", out staticAttributeDefinition))
                    {
                        old = Convert.ToString(staticAttributeDefinition.Default);
                        restoring = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, PublisherIDSchemaName, true, value, old, restoring);

                // Raised before the value is stored and before any transaction begins, so an
                // exception from a changing handler leaves m_attributes untouched. Handlers here
                // see args.Type as the constructor left it, since AOMSET is assigned only
                // afterwards.
                OnChanging(this, args);

                // The new value is written before the transaction begins. With no manager, an
                // exception from OnChanged propagates with this value still stored.
                m_attributes[PublisherIDSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        // Commit, Undo or Rollback below close the transaction opened here; with a
                        // null manager the events run without one.
                        manager.BeginTransaction();
                    }

                    // The same args object already went to OnChanging, so changed handlers see it
                    // with Type set to AOMSET while changing handlers did not.
                    args.Type = Action.AOMSET;
                    OnChanged(this, args);
                    OnPropertyChanged(PublisherIDSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // A business-rule violation is reversed with Undo and any other failure with
                    // Rollback; in both cases the original exception object is rethrown to the
                    // caller.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw ex;
                }
            }

        }
        /// <summary>
        /// Same read and write steps as PublisherID, keyed by Publisher. Unlike PublisherID it is
        /// not virtual, so a subclass made through SubClassName cannot override it.
        /// </summary>
        [AomXmlAttribute()]
        public String Publisher
        {
            get
            {
                object attributeValue;
                if (m_attributes.TryGetValue(PublisherSchemaName, out attributeValue))
                {
                    return Convert.ToString(attributeValue);
                }
                AomAttribute staticAttributeDefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp.Publisher", out staticAttributeDefinition))
                {
                    return Convert.ToString(staticAttributeDefinition.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.WindowsStoreApp.Publisher' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object old;
                bool restoring = false;
                if (!m_attributes.TryGetValue(PublisherSchemaName, out old))
                {
                    AomAttribute  staticAttributeDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp.Publisher", out staticAttributeDefinition))
                    {
                        old = Convert.ToString(staticAttributeDefinition.Default);
                        restoring = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, PublisherSchemaName, true, value, old, restoring);

                OnChanging(this, args);

                m_attributes[PublisherSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }

                    args.Type = Action.AOMSET;
                    OnChanged(this, args);
                    OnPropertyChanged(PublisherSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw ex;
                }
            }

        }
        /// <summary>
        /// Same read and write steps as PublisherID, keyed by PackageName, and virtual, so a
        /// subclass can replace both accessors.
        /// </summary>
        [AomXmlAttribute()]
        public virtual String PackageName
        {
            get
            {
                object attributeValue;
                if (m_attributes.TryGetValue(PackageNameSchemaName, out attributeValue))
                {
                    return Convert.ToString(attributeValue);
                }
                AomAttribute staticAttributeDefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp.PackageName", out staticAttributeDefinition))
                {
                    return Convert.ToString(staticAttributeDefinition.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.WindowsStoreApp.PackageName' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object old;
                bool restoring = false;
                if (!m_attributes.TryGetValue(PackageNameSchemaName, out old))
                {
                    AomAttribute  staticAttributeDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp.PackageName", out staticAttributeDefinition))
                    {
                        old = Convert.ToString(staticAttributeDefinition.Default);
                        restoring = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, PackageNameSchemaName, true, value, old, restoring);

                OnChanging(this, args);

                m_attributes[PackageNameSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }

                    args.Type = Action.AOMSET;
                    OnChanged(this, args);
                    OnPropertyChanged(PackageNameSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw ex;
                }
            }

        }
        /// <summary>
        /// Same steps as PublisherID, keyed by PackageVersion. The value is stored as the given
        /// string, with no parsing or format check here.
        /// </summary>
        [AomXmlAttribute()]
        public virtual String PackageVersion
        {
            get
            {
                object attributeValue;
                if (m_attributes.TryGetValue(PackageVersionSchemaName, out attributeValue))
                {
                    return Convert.ToString(attributeValue);
                }
                AomAttribute staticAttributeDefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp.PackageVersion", out staticAttributeDefinition))
                {
                    return Convert.ToString(staticAttributeDefinition.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.WindowsStoreApp.PackageVersion' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object old;
                bool restoring = false;
                if (!m_attributes.TryGetValue(PackageVersionSchemaName, out old))
                {
                    AomAttribute  staticAttributeDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp.PackageVersion", out staticAttributeDefinition))
                    {
                        old = Convert.ToString(staticAttributeDefinition.Default);
                        restoring = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, PackageVersionSchemaName, true, value, old, restoring);

                OnChanging(this, args);

                m_attributes[PackageVersionSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }

                    args.Type = Action.AOMSET;
                    OnChanged(this, args);
                    OnPropertyChanged(PackageVersionSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw ex;
                }
            }

        }
        /// <summary>
        /// Same steps as Publisher, keyed by DisplayName, and likewise not virtual.
        /// </summary>
        [AomXmlAttribute()]
        public String DisplayName
        {
            get
            {
                object attributeValue;
                if (m_attributes.TryGetValue(DisplayNameSchemaName, out attributeValue))
                {
                    return Convert.ToString(attributeValue);
                }
                AomAttribute staticAttributeDefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp.DisplayName", out staticAttributeDefinition))
                {
                    return Convert.ToString(staticAttributeDefinition.Default);
                }
                throw new ApplicationException("ERROR: The attribute 'AM.WindowsStoreApp.DisplayName' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object old;
                bool restoring = false;
                if (!m_attributes.TryGetValue(DisplayNameSchemaName, out old))
                {
                    AomAttribute  staticAttributeDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp.DisplayName", out staticAttributeDefinition))
                    {
                        old = Convert.ToString(staticAttributeDefinition.Default);
                        restoring = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, DisplayNameSchemaName, true, value, old, restoring);

                OnChanging(this, args);

                m_attributes[DisplayNameSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }

                    args.Type = Action.AOMSET;
                    OnChanged(this, args);
                    OnPropertyChanged(DisplayNameSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw ex;
                }
            }

        }
        /// <summary>
        /// Enum values live in m_enums instead of m_attributes, and the static fallback uses the
        /// schema enum's Value rather than an attribute Default. The getter goes through Enum.Parse
        /// on ToString, which accepts a member name or a numeric string. A stored AppType prints as
        /// its name and parses back to itself, while a stored 2 prints as "2" and becomes the
        /// AppType whose underlying value is 2, even if no member is declared with it.
        /// </summary>
        [AomXmlEnum(Type="Integer")]
        public AppType AppType
        {
            get
            {
                object value;
                if (m_enums.TryGetValue(AppTypeSchemaName, out value))
                {
                    return (AppType)Enum.Parse(typeof(AppType), value.ToString());
                }

                AomEnum staticEnumDefinition;
                if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WindowsStoreApp.AppType", out staticEnumDefinition))
                {
                    return (AppType)Enum.Parse(typeof(AppType), staticEnumDefinition.Value.ToString());
                }
                throw new ApplicationException("ERROR: The enum 'AM.WindowsStoreApp.AppType' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Validation runs first, so an invalid value throws ArgumentOutOfRangeException
                // listing the allowed values, without raising OnChanging or touching m_enums.
                if (!AppTypeHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + AppTypeHelpers.AllowedValues);

                }
                object old;
                bool restoring = false;
                if (!m_enums.TryGetValue(AppTypeSchemaName, out old))
                {
                    AomEnum staticEnumDefinition;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WindowsStoreApp.AppType", out staticEnumDefinition))
                    {
                        restoring = true;
                        // The schema default is converted to AppType to match the type of value,
                        // whereas a stored entry found by TryGetValue is passed to listeners as
                        // whatever object was stored.
                        old = (AppType)Enum.Parse(typeof(AppType), staticEnumDefinition.Value.ToString());
                    }
                }
                PropertyArgs args = new PropertyArgs(this, AppTypeSchemaName, true, value, old, restoring);

                OnChanging(this, args);

                // Stores the boxed enum itself, which the getter later round-trips through
                // ToString and Enum.Parse.
                m_enums[AppTypeSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }

                    args.Type = Action.AOMSET;
                    OnChanged(this, args);
                    OnPropertyChanged(AppTypeSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw ex;
                }
            }

        }
        /// <summary>
        /// Same storage, fallback, validation and transaction handling as AppType, using
        /// VersionMatchingCriteria and its helper class, and written to XML as an integer.
        /// </summary>
        [AomXmlEnum(Type="Integer")]
        public VersionMatchingCriteria VersionMatch
        {
            get
            {
                object value;
                if (m_enums.TryGetValue(VersionMatchSchemaName, out value))
                {
                    return (VersionMatchingCriteria)Enum.Parse(typeof(VersionMatchingCriteria), value.ToString());
                }

                AomEnum staticEnumDefinition;
                if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WindowsStoreApp.VersionMatch", out staticEnumDefinition))
                {
                    return (VersionMatchingCriteria)Enum.Parse(typeof(VersionMatchingCriteria), staticEnumDefinition.Value.ToString());
                }
                throw new ApplicationException("ERROR: The enum 'AM.WindowsStoreApp.VersionMatch' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                if (!VersionMatchingCriteriaHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + VersionMatchingCriteriaHelpers.AllowedValues);

                }
                object old;
                bool restoring = false;
                if (!m_enums.TryGetValue(VersionMatchSchemaName, out old))
                {
                    AomEnum staticEnumDefinition;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WindowsStoreApp.VersionMatch", out staticEnumDefinition))
                    {
                        restoring = true;
                        old = (VersionMatchingCriteria)Enum.Parse(typeof(VersionMatchingCriteria), staticEnumDefinition.Value.ToString());
                    }
                }
                PropertyArgs args = new PropertyArgs(this, VersionMatchSchemaName, true, value, old, restoring);

                OnChanging(this, args);

                m_enums[VersionMatchSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }

                    args.Type = Action.AOMSET;
                    OnChanged(this, args);
                    OnPropertyChanged(VersionMatchSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Printing or logging an instance yields the text of the base Xml property rather than the
        /// type name.
        /// </summary>
        public override String ToString()
        {
            return Xml;
        }

    }

}
