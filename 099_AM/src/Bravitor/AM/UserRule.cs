using System;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using System.Reflection;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;

namespace Bravitor.AM
{
    /// <summary>Contains all the application and access control rules that relate to a single specific user.</summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.UserRule")]
    public class UserRule : Rule
    {

        #region public methods and dynamic/static properties

        /// <summary>Static Schema. Returns the static schema definition of the class.</summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

        /// <summary>Static Schema. Returns the fully qualified name of the class.</summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.UserRule"; } }

        /// <summary>the fully qualified name of the class. </summary>
        public static string AomStaticSchemaClassName = "AM.UserRule";
        /// <summary>Dynamic Source Assembly</summary>
        public static Assembly SubClassAssembly = null;
        /// <summary>Dynamic Source Class Name</summary>
        public static string SubClassName = null;

        /// <summary> Constructor (Protected). Only used internally.</summary>
        protected UserRule()
        {
            return;
        }

        /// <summary>Static method used to call the private/protected class's ManufactureInstance method when Aom cannot access the constructor directly. </summary>
        public static UserRule ManufactureInstance()
        {
            UserRule o = null;

            if (UserRule.SubClassAssembly != null &&
                UserRule.SubClassName != null &&
                UserRule.SubClassName.Length > 0)
            {
                // The type is looked up by name in the configured assembly; the static
                // ManufactureInstance on that type is invoked with no arguments, and any result
                // that is not a UserRule becomes null through the cast.
                Type sourceType = UserRule.SubClassAssembly.GetType(UserRule.SubClassName);
                o = sourceType.InvokeMember("ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null, // binder  (Type of binder)
                    null, // target  (Object)
                    null) // args    (Object[])
                    as UserRule;
            }
            else
            {
                // With no subclass configured, the base class is built directly through the
                // protected constructor.
                o = new UserRule();
            }

            // A failed or mistyped dynamic creation ends here, so callers never receive null.
            if (o == null) throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserRule");
            // Every instance is reset before it is returned, whichever path created it.
            o.Reset();
            return o;
        }

        /// <summary> toString method casts the object to a string (Xml).</summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion


        #region Schema Methods and dynamic/static properties

        #region DisplayName

        /// <summary>The schema attribute name that corresponds to this class property.</summary>
        public const string DisplayNameSchemaName = "DisplayName";

        /// <summary> Gets or sets the value of the 'DisplayName' schema attribute. </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string DisplayName
        {
            get
            {

                object theValue = null;
                // A value stored in the attribute map takes priority over the schema default, even
                // when that value is null.
                if (m_attributes.TryGetValue(DisplayNameSchemaName, out theValue))
                {
                    return (System.Convert.ToString(theValue));
                }
                else
                {
                    AomAttribute dp = null;
                    // With nothing stored, the schema default is returned; reading never writes
                    // that default into the map.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.DisplayName", out dp))
                    {
                        return (System.Convert.ToString(dp.Default));
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.UserRule.DisplayName' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                    }
                }
            }
            set
            {
                bool isDefaultValueBeingUsed = false;
                object cad = null;
                // The previous value handed to change handlers is the stored value, or the schema
                // default when none is stored yet; the flag tells handlers which of the two they
                // received.
                if (!m_attributes.TryGetValue(DisplayNameSchemaName, out cad))
                {
                    AomAttribute dp = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.DisplayName", out dp))
                    {
                        cad = System.Convert.ToString(dp.Default);
                        isDefaultValueBeingUsed = true;
                    }
                }
                PropertyArgs pargs = new PropertyArgs(this, DisplayNameSchemaName, true, value, cad, isDefaultValueBeingUsed);
                // The Changing event fires before the map is written, so a handler that throws
                // here leaves the old value in place and no transaction is opened.
                this.OnChanging(this, pargs);
                // The new value is written before the transaction begins, so undo or rollback is
                // left to handle a value that is already stored.
                m_attributes[DisplayNameSchemaName] = value;
                Manager mgr = TransactionManager;
                try
                {
                    if (mgr != null)
                    {
                        mgr.BeginTransaction();
                    }
                    pargs.Type = ValroTro.Aom.Events.Action.Attribute;
                    this.OnChanged(this, pargs);
                    this.OnPropertyChanged(DisplayNameSchemaName);
                    if (mgr != null)
                    {
                        mgr.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // A business-rule violation raised by a Changed handler is undone, and any
                    // other failure is rolled back; either way the exception is rethrown to the
                    // caller.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (mgr != null)
                            mgr.Undo();
                    }
                    else
                    {
                        if (mgr != null)
                            mgr.Rollback();
                    }
                    // Rethrowing with "throw ex" resets the stack trace to this setter.
                    throw ex;
                }
            }
        }

        #endregion

        #region SID

        /// <summary>The schema attribute name that corresponds to this class property.</summary>
        public const string SIDSchemaName = "SID";

        /// <summary> Gets or sets the value of the 'SID' schema attribute. </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string SID
        {
            get
            {

                object theValue = null;
                if (m_attributes.TryGetValue(SIDSchemaName, out theValue))
                {
                    return (System.Convert.ToString(theValue));
                }
                else
                {
                    AomAttribute dp = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.SID", out dp))
                    {
                        return (System.Convert.ToString(dp.Default));
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.UserRule.SID' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

                    }
                }
            }
            set
            {
                bool isDefaultValueBeingUsed = false;
                object cad = null;
                // The previous value handed to change handlers is the stored value, or the schema
                // default when none is stored yet; the flag tells handlers which of the two they
                // received.
                if (!m_attributes.TryGetValue(SIDSchemaName, out cad))
                {
                    AomAttribute dp = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UserRule.SID", out dp))
                    {
                        cad = System.Convert.ToString(dp.Default);
                        isDefaultValueBeingUsed = true;
                    }
                }
                PropertyArgs pargs = new PropertyArgs(this, SIDSchemaName, true, value, cad, isDefaultValueBeingUsed);
                // The Changing event fires before the map is written, so a handler that throws
                // here leaves the old value in place and no transaction is opened.
                this.OnChanging(this, pargs);
                m_attributes[SIDSchemaName] = value;
                Manager mgr = TransactionManager;
                try
                {
                    if (mgr != null)
                    {
                        mgr.BeginTransaction();
                    }
                    pargs.Type = ValroTro.Aom.Events.Action.Attribute;
                    this.OnChanged(this, pargs);
                    this.OnPropertyChanged(SIDSchemaName);
                    if (mgr != null)
                    {
                        mgr.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // A business-rule violation raised by a Changed handler is undone, and any
                    // other failure is rolled back; either way the exception is rethrown to the
                    // caller.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (mgr != null)
                            mgr.Undo();
                    }
                    else
                    {
                        if (mgr != null)
                            mgr.Rollback();
                    }
                    throw ex;
                }
            }
        }

        #endregion

        #endregion

    }

    /// <summary>Generic dictionary to store instances of class UserRule. This specific class expects key type String to be unique for every entry stored.</summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.UserRuleDictionary")]
    public class UserRuleDictionary : ValroTro.Aom.Generic.AomMap<string, UserRule>
    {

        /// <summary>
        /// The dictionary key is the rule's Name, so setting a key renames the rule and reading a
        /// key returns its Name.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((UserRule)o).Name = (string)value;
            return;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((UserRule)o).Name;
        }

        #region public methods and dynamic/static properties

        /// <summary>Static Schema. Returns the static schema definition of the class.</summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

        /// <summary>Static Schema. Returns the fully qualified name of the class.</summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.UserRuleDictionary"; } }

        /// <summary>the fully qualified name of the class. </summary>
        public static string AomStaticSchemaClassName = "AM.UserRuleDictionary";
        /// <summary>Dynamic Source Assembly</summary>
        public static Assembly SubClassAssembly = null;
        /// <summary>Dynamic Source Class Name</summary>
        public static string SubClassName = null;

        /// <summary> Constructor (Protected). Only used internally.</summary>
        protected UserRuleDictionary()
        {
            // This constructor uses the base class's default comparer, unlike the case-insensitive
            // one chosen by ManufactureInstance.
            SetKey("Name");
            return;
        }

        /// <summary> Constructor using the given key comparer.</summary>
        public UserRuleDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("Name");
            return;
        }

        /// <summary>Static method used to call the private/protected class's ManufactureInstance method when Aom cannot access the constructor directly. </summary>
        public static UserRuleDictionary ManufactureInstance()
        {
            UserRuleDictionary o = null;

            if (UserRuleDictionary.SubClassAssembly != null &&
                UserRuleDictionary.SubClassName != null &&
                UserRuleDictionary.SubClassName.Length > 0)
            {
                Type sourceType = UserRuleDictionary.SubClassAssembly.GetType(UserRuleDictionary.SubClassName);
                // Unlike UserRule, the subclass factory is invoked with a single argument of
                // false.
                o = sourceType.InvokeMember("ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null, // binder  (Type of binder)
                    null, // target  (Object)
                    new object[] { false }) // args    (Object[])
                    as UserRuleDictionary;
            }
            else
            {
                // Keys compare without regard to case under the invariant culture, so "User Rule
                // (1)" and "user rule (1)" clash.
                o = new UserRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (o == null) throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserRuleDictionary");
            o.Reset();

            ValroTro.Aom.Generic.AomArray<UserRule> theArrayView = null;
            // A fresh array view is attached after Reset, so the reset cannot clear it.
            theArrayView = ValroTro.Aom.Generic.AomArray<UserRule>.ManufactureInstance(true);
            o.ArrayView = theArrayView;

            return o;
        }

        /// <summary> toString method casts the object to a string (Xml).</summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion


        #region Schema Methods and dynamic/static properties

        /// <summary>Static Schema. Returns the static prefix that is used to generate a new key into the dictionary.</summary>
        public static string NamingServicePattern = "User Rule (*)";
        protected override AomObjectBase ManufactureElementInstance()
        {
            AomObjectBase a0 = (AomObjectBase)UserRule.ManufactureInstance();
            return (a0);
        }

        protected override void ResetNamingServiceCounter()
        {
            // Numbering restarts at 1, so the first generated key is "User Rule (1)".
            this.NamingServiceCounter = 1;
        }

        protected ulong NamingServiceCounter;

        protected override string NextKey()
        {
            string key = NamingServicePattern;
            key = key.Replace("*", NamingServiceCounter.ToString());

            // On a clash the key is advanced from the pattern and the counter kept in step; with
            // "User Rule (1)" taken and the counter at 1, the counter ends at 3 after returning
            // the next key.
            while (this.m_collection.ContainsKey(key))
            {
                key = ValroTro.Aom.AomMapNamingServiceString.Next(key, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The counter always moves past the key just issued, so the next call starts probing
            // after it.
            NamingServiceCounter++;
            return key;
        }
        #endregion

    }
}
