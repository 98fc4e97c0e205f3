/*
 * Represents one rule item of the AM schema whose string attributes and enum values are held in
 * the base-class dictionaries m_attributes and m_enums, not in fields. A getter returns the stored
 * value when there is one, otherwise the default listed in AMSchema.Definition.Static under
 * "AM.WindowsStoreApp." plus the attribute name, and throws when neither exists. Every setter
 * follows the same order: validate (enums only), capture the prior or default value, raise
 * OnChanging, write the dictionary, then raise OnChanged and OnPropertyChanged inside a
 * transaction that is committed, undone or rolled back. Instances come from ManufactureInstance,
 * which can swap in a subclass via the two static fields and then calls Reset;
 * WindowsStoreAppDictionary in this document builds its elements through that same factory.
 */
using System;
using System.ComponentModel;

using System.Reflection;
using System.Xml;
using System.Xml.Serialization;


using Common.Auditing;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;


using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
    /// <summary>
    /// The name "AM.WindowsStoreApp" appears in this attribute, in AomSchemaClassName, in
    /// AomStaticSchemaClassName and as the prefix of every schema lookup key below, so renaming the
    /// schema class means changing all of them together or the getters will throw.
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.WindowsStoreApp")]
    public class WindowsStoreApp : RuleItem
    {
        /// <summary>
        /// This static variable allows you to override which what assembly your subclass will be loaded from
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// This static variable allows you to override which the Fully Qualifed Name of your subclass, so that the System can instantiate your class rather than the default class using the the ManufactureInstance() method
        /// </summary>
        public static string SubClassName;


        /// <summary>
        /// Protected, so code outside the class hierarchy must go through ManufactureInstance,
        /// which is what guarantees Reset is called before use.
        /// </summary>
        protected WindowsStoreApp() : base()
        {
        }

        /// <summary>
        /// Returns a reset instance or throws; it never returns null.
        /// WindowsStoreAppDictionary.ManufactureElementInstance relies on this to create each new
        /// map element, so a registered subclass is picked up there as well.
        /// </summary>
        public static WindowsStoreApp ManufactureInstance()
        {
             // Stays null if the subclass path yields nothing usable, which the check after the
             // branch turns into an exception.
             WindowsStoreApp o = null;

            // Check to see whether we need to create an instance of a subclass, rather than the actual class
            if (WindowsStoreApp.SubClassAssembly != null && WindowsStoreApp.SubClassName != null && WindowsStoreApp.SubClassName.Length > 0)
            {
                // Create an instance of user-specified subclass
                Type t = WindowsStoreApp.SubClassAssembly.GetType(WindowsStoreApp.SubClassName);
                // With a null target, no arguments and BindingFlags.InvokeMethod, this calls a
                // public static parameterless ManufactureInstance on the subclass; unlike the
                // dictionary factory here, which passes one boolean, no argument is sent. The "as"
                // cast gives null when the returned object does not derive from WindowsStoreApp.
                o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as WindowsStoreApp;
                if (o == null)
                {
                    // EleMent instance of class does not exist
                }
            }
            else
            {
                // Create an instance of the default class
                o = new WindowsStoreApp();
            }

            // Catches both a subclass factory that returned null and one whose result failed the
            // cast above.
            if (o == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class WindowsStoreApp");
            }

            // Reset is applied on both paths, including to an object a subclass factory already
            // prepared, before it is handed out.
            o.Reset();
            return o;
        }


        /// <summary>
        /// The category only groups this property in property-grid style designers; the value
        /// itself is what identifies the object's schema class.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.WindowsStoreApp";
            }
        }

        /// <summary>
        /// Points to the same schema object whose Static section supplies the defaults read by
        /// every getter below.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        /// <summary>
        /// Static copy of the schema class name, usable without an instance; it must match
        /// AomSchemaClassName.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.WindowsStoreApp";


        /// <summary>
        /// This constant is used three ways: as the key in m_attributes, as the suffix of the
        /// schema key, and as the name passed to OnPropertyChanged and PropertyArgs, so listeners
        /// filter on exactly this string.
        /// </summary>
        public const string PublisherIDSchemaName = "PublisherID";
        /// <summary>
        /// Because the property is declared with new, it does not override an inherited member; a
        /// call through a base-class reference does not reach this accessor.
        /// </summary>
        [AomXmlAttribute]
        
        public virtual new string PublisherID
        {
            get
            {
                // Values are stored as object, so the getter converts rather than casts; a stored
                // null reads back as an empty string, since Convert.ToString(object) maps null to
                // String.Empty.
                object resultPublisherID;

                if (m_attributes.TryGetValue(PublisherIDSchemaName, out resultPublisherID))
                {
                    return (System.Convert.ToString(resultPublisherID));
                }
                else
                {
                    AomAttribute attrPublisherID;

                    // For this property the lookup key is "AM.WindowsStoreApp.PublisherID"; the
                    // default is only used while nothing has been stored, and it is not written
                    // back into m_attributes.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp." + PublisherIDSchemaName, out attrPublisherID))
                    {
                        return (System.Convert.ToString(attrPublisherID.Default)); 
                    }
                    else
                    {
                        // Reaching this means the attribute was never set and the static schema
                        // has no entry for it, so reading an unset property can throw while
                        // setting it cannot.
                        throw new System.ApplicationException("ERROR: The attribute 'AM.WindowsStoreApp." + PublisherIDSchemaName + "' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // Despite its name, staticValue first receives the currently stored value; only
                // when nothing is stored is it replaced by the schema default, and
                // useStaticDefault records which case applied.
                object staticValue = null;
                bool useStaticDefault = false;

                if (!m_attributes.TryGetValue(PublisherIDSchemaName, out staticValue))
                {
                    AomAttribute attrPublisherID;
                    // If the schema lacks the entry, the setter still goes on with staticValue
                    // null and useStaticDefault false instead of throwing as the getter does.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp." + PublisherIDSchemaName, out attrPublisherID))
                    {
                        staticValue = (System.Convert.ToString(attrPublisherID.Default)); // We return the default value of the attribute from the schema
                        useStaticDefault = true;
                    }
                }

                // The args carry both the new value and the prior or default one, so change
                // handlers can compare them.
                PropertyArgs args = new PropertyArgs(this, PublisherIDSchemaName, true, value, staticValue, useStaticDefault);
                // OnChanging runs before the write and outside the try block; if a handler throws,
                // the value is not stored and no transaction is started.
                OnChanging(this, args);

                // The new value is written before the transaction begins, so OnChanged handlers
                // already read the new value through the getter.
                m_attributes[PublisherIDSchemaName] = value;

                // TransactionManager may be null; then the events still fire, nothing is
                // committed, and on an exception nothing in this setter restores the previous
                // value.
                Manager mgr = TransactionManager;
                try
                {
                    if (mgr != null) mgr.BeginTransaction();
                    // Type is set only after OnChanging, so OnChanging handlers see whatever
                    // PropertyArgs was constructed with while OnChanged handlers see Modified.
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(PublisherIDSchemaName);
                    if (mgr != null) mgr.Commit();
                }
                catch (Exception e)
                {
                    // A business-rule violation from a handler is answered with Undo, any other
                    // exception with Rollback; in both cases the exception is rethrown to the
                    // caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (mgr != null) mgr.Undo();
                    }
                    else
                    {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Same storage, fallback and event pattern as PublisherID, under the schema key
        /// "AM.WindowsStoreApp.Publisher".
        /// </summary>
        public const string PublisherSchemaName = "Publisher";
        [AomXmlAttribute]
        
        public new string Publisher
        {
            get
            {
                object resultPublisher;

                if (m_attributes.TryGetValue(PublisherSchemaName, out resultPublisher))
                {
                    return (System.Convert.ToString(resultPublisher));
                }
                else
                {
                    AomAttribute attrPublisher;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp." + PublisherSchemaName, out attrPublisher))
                    {
                        return (System.Convert.ToString(attrPublisher.Default)); 
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.WindowsStoreApp." + PublisherSchemaName + "' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object staticValue = null;
                bool useStaticDefault = false;

                // When Publisher already holds a value, that value rather than the schema default
                // is passed on as the prior value.
                if (!m_attributes.TryGetValue(PublisherSchemaName, out staticValue))
                {
                    AomAttribute attrPublisher;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp." + PublisherSchemaName, out attrPublisher))
                    {
                        staticValue = (System.Convert.ToString(attrPublisher.Default)); // We return the default value of the attribute from the schema
                        useStaticDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, PublisherSchemaName, true, value, staticValue, useStaticDefault);
                OnChanging(this, args);

                // Assigning the same value again still raises OnChanging, OnChanged and
                // OnPropertyChanged; there is no equality check.
                m_attributes[PublisherSchemaName] = value;

                Manager mgr = TransactionManager;
                try
                {
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(PublisherSchemaName);
                    if (mgr != null) mgr.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (mgr != null) mgr.Undo();
                    }
                    else
                    {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// PackageName follows the same pattern, with the schema key
        /// "AM.WindowsStoreApp.PackageName".
        /// </summary>
        public const string PackageNameSchemaName = "PackageName";
        [AomXmlAttribute]
        
        public virtual new string PackageName
        {
            get
            {
                object resultPackageName;

                if (m_attributes.TryGetValue(PackageNameSchemaName, out resultPackageName))
                {
                    return (System.Convert.ToString(resultPackageName));
                }
                else
                {
                    AomAttribute attrPackageName;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp." + PackageNameSchemaName, out attrPackageName))
                    {
                        return (System.Convert.ToString(attrPackageName.Default)); 
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.WindowsStoreApp." + PackageNameSchemaName + "' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object staticValue = null;
                bool useStaticDefault = false;

                // A stored null still counts as present, so TryGetValue succeeds and the schema
                // default is not consulted.
                if (!m_attributes.TryGetValue(PackageNameSchemaName, out staticValue))
                {
                    AomAttribute attrPackageName;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp." + PackageNameSchemaName, out attrPackageName))
                    {
                        staticValue = (System.Convert.ToString(attrPackageName.Default)); // We return the default value of the attribute from the schema
                        useStaticDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, PackageNameSchemaName, true, value, staticValue, useStaticDefault);
                OnChanging(this, args);

                m_attributes[PackageNameSchemaName] = value;

                Manager mgr = TransactionManager;
                try
                {
                    // BeginTransaction sits inside the try block, so an exception thrown by it
                    // also leads to Undo or Rollback.
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(PackageNameSchemaName);
                    if (mgr != null) mgr.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (mgr != null) mgr.Undo();
                    }
                    else
                    {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// PackageVersion is kept as a plain string; nothing here parses or compares it as a
        /// version.
        /// </summary>
        public const string PackageVersionSchemaName = "PackageVersion";
        [AomXmlAttribute]
        
        public virtual new string PackageVersion
        {
            get
            {
                object resultPackageVersion;

                if (m_attributes.TryGetValue(PackageVersionSchemaName, out resultPackageVersion))
                {
                    return (System.Convert.ToString(resultPackageVersion));
                }
                else
                {
                    AomAttribute attrPackageVersion;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp." + PackageVersionSchemaName, out attrPackageVersion))
                    {
                        return (System.Convert.ToString(attrPackageVersion.Default)); 
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.WindowsStoreApp." + PackageVersionSchemaName + "' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object staticValue = null;
                bool useStaticDefault = false;

                if (!m_attributes.TryGetValue(PackageVersionSchemaName, out staticValue))
                {
                    AomAttribute attrPackageVersion;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp." + PackageVersionSchemaName, out attrPackageVersion))
                    {
                        staticValue = (System.Convert.ToString(attrPackageVersion.Default)); // We return the default value of the attribute from the schema
                        useStaticDefault = true;
                    }
                }

                // The same PropertyArgs object is passed to OnChanging and OnChanged, so a field
                // changed by an OnChanging handler is seen by OnChanged handlers.
                PropertyArgs args = new PropertyArgs(this, PackageVersionSchemaName, true, value, staticValue, useStaticDefault);
                OnChanging(this, args);

                m_attributes[PackageVersionSchemaName] = value;

                Manager mgr = TransactionManager;
                try
                {
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(PackageVersionSchemaName);
                    if (mgr != null) mgr.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (mgr != null) mgr.Undo();
                    }
                    else
                    {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// DisplayName is declared with new but not virtual, like Publisher.
        /// </summary>
        public const string DisplayNameSchemaName = "DisplayName";
        [AomXmlAttribute]
        
        public new string DisplayName
        {
            get
            {
                object resultDisplayName;

                if (m_attributes.TryGetValue(DisplayNameSchemaName, out resultDisplayName))
                {
                    return (System.Convert.ToString(resultDisplayName));
                }
                else
                {
                    AomAttribute attrDisplayName;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp." + DisplayNameSchemaName, out attrDisplayName))
                    {
                        return (System.Convert.ToString(attrDisplayName.Default)); 
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.WindowsStoreApp." + DisplayNameSchemaName + "' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object staticValue = null;
                bool useStaticDefault = false;

                if (!m_attributes.TryGetValue(DisplayNameSchemaName, out staticValue))
                {
                    AomAttribute attrDisplayName;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.WindowsStoreApp." + DisplayNameSchemaName, out attrDisplayName))
                    {
                        staticValue = (System.Convert.ToString(attrDisplayName.Default)); // We return the default value of the attribute from the schema
                        useStaticDefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, DisplayNameSchemaName, true, value, staticValue, useStaticDefault);
                OnChanging(this, args);

                // The write uses the indexer, which adds the key on the first assignment and
                // replaces the value afterwards.
                m_attributes[DisplayNameSchemaName] = value;

                Manager mgr = TransactionManager;
                try
                {
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(DisplayNameSchemaName);
                    if (mgr != null) mgr.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (mgr != null) mgr.Undo();
                    }
                    else
                    {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// The enum is stored in m_enums, separate from the string attributes, and the schema entry
        /// is read from the Enums table rather than Attributes.
        /// </summary>
        public const string AppTypeSchemaName = "AppType";
        [AomXmlEnum(Type = "Integer")]
        
        public AppType AppType
        {
            get
            {
                object resultAppType;

                // Whatever is stored is turned into text and parsed back. A stored AppType member
                // gives its name, which parses to the same member; a stored numeric string such as
                // "2" parses to the member whose value is 2.
                if (m_enums.TryGetValue(AppTypeSchemaName, out resultAppType))
                {
                    return ((AppType)Enum.Parse(typeof(AppType), resultAppType.ToString()));

                }
                else
                {
                    AomEnum attrAppType;                                  

                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WindowsStoreApp." + AppTypeSchemaName, out attrAppType))
                    {
                        // The default comes from the schema enum's Value, not from a Default
                        // property as for string attributes, and goes through the same
                        // text-and-parse step.
                        return ((AppType)Enum.Parse(typeof(AppType), attrAppType.Value.ToString())); // We return the default value of the attribute from the schema
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The enum 'AM.WindowsStoreApp." + AppTypeSchemaName + "' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // Validation comes first, so an invalid value throws ArgumentOutOfRangeException
                // before any event is raised or anything is stored; the message lists
                // AppTypeHelpers.AllowedValues.
                if (!AppTypeHelpers.IsValid(value))
                    throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + AppTypeHelpers.AllowedValues);

                object staticValue = null;
                bool useStaticDefault = false;

                // The prior value taken from m_enums is passed on as stored, while a schema
                // default is parsed into an AppType first.
                if (!m_enums.TryGetValue(AppTypeSchemaName, out staticValue))
                {
                    AomEnum attrAppType;                                  
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WindowsStoreApp." + AppTypeSchemaName, out attrAppType))
                    {
                        useStaticDefault = true;
                        staticValue = (AppType)Enum.Parse(typeof(AppType), attrAppType.Value.ToString()); // We return the default value of the attribute from the schema
                    }
                }

                PropertyArgs args = new PropertyArgs(this, AppTypeSchemaName, true, value, staticValue, useStaticDefault);
                OnChanging(this, args);

                // The typed enum value itself is stored boxed, so the getter later parses its name
                // back into the same member.
                m_enums[AppTypeSchemaName] = value;

                Manager mgr = TransactionManager;
                try
                {
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(AppTypeSchemaName);
                    if (mgr != null) mgr.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (mgr != null) mgr.Undo();
                    }
                    else
                    {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// VersionMatch mirrors AppType: storage in m_enums, key "AM.WindowsStoreApp.VersionMatch",
        /// and validation through VersionMatchingCriteriaHelpers.
        /// </summary>
        public const string VersionMatchSchemaName = "VersionMatch";
        [AomXmlEnum(Type = "Integer")]
        
        public VersionMatchingCriteria VersionMatch
        {
            get
            {
                object resultVersionMatch;

                if (m_enums.TryGetValue(VersionMatchSchemaName, out resultVersionMatch))
                {
                    return ((VersionMatchingCriteria)Enum.Parse(typeof(VersionMatchingCriteria), resultVersionMatch.ToString()));

                }
                else
                {
                    AomEnum attrVersionMatch;                                  

                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WindowsStoreApp." + VersionMatchSchemaName, out attrVersionMatch))
                    {
                        return ((VersionMatchingCriteria)Enum.Parse(typeof(VersionMatchingCriteria), attrVersionMatch.Value.ToString())); // We return the default value of the attribute from the schema
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The enum 'AM.WindowsStoreApp." + VersionMatchSchemaName + "' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // Every rejected value fails here, before events or storage, so handlers only ever
                // see values the helper accepts.
                if (!VersionMatchingCriteriaHelpers.IsValid(value))
                    throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + VersionMatchingCriteriaHelpers.AllowedValues);

                object staticValue = null;
                bool useStaticDefault = false;

                if (!m_enums.TryGetValue(VersionMatchSchemaName, out staticValue))
                {
                    AomEnum attrVersionMatch;                                  
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.WindowsStoreApp." + VersionMatchSchemaName, out attrVersionMatch))
                    {
                        useStaticDefault = true;
                        staticValue = (VersionMatchingCriteria)Enum.Parse(typeof(VersionMatchingCriteria), attrVersionMatch.Value.ToString()); // We return the default value of the attribute from the schema
                    }
                }

                PropertyArgs args = new PropertyArgs(this, VersionMatchSchemaName, true, value, staticValue, useStaticDefault);
                OnChanging(this, args);

                // Written before the transaction, like the string attributes, so OnChanged
                // handlers reading VersionMatch get the new value.
                m_enums[VersionMatchSchemaName] = value;

                Manager mgr = TransactionManager;
                try
                {
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(VersionMatchSchemaName);
                    if (mgr != null) mgr.Commit();
                }
                catch (Exception e)
                {
                    // As in every setter, Undo is chosen only for
                    // AomBusinessRuleViolationException, whatever handler threw it.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (mgr != null) mgr.Undo();
                    }
                    else
                    {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
            }
        }


        /// <summary>
        /// Returns the base-class Xml property, so string conversion and string concatenation yield
        /// that text rather than the type name.
        /// </summary>
        public override System.String ToString()
        {
            return (Xml);
        }
    }
}
