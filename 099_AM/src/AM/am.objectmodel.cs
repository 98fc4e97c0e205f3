/*
 * Defines a keyed collection of UserRule objects, the UserRule type with two string attributes,
 * and validation helpers for VersionMatchingCriteria values. Each ManufactureInstance factory
 * either builds a configured sub-class by reflection or builds the base type, and then calls
 * Reset. The dictionary factory also attaches a fresh array view, and the dictionary creates its
 * elements through the UserRule factory. UserRule properties read from the inherited m_attributes
 * store and fall back to defaults in AM.AMSchema.Definition.Static. Setters raise OnChanging,
 * store the value, then raise OnChanged and OnPropertyChanged inside an optional transaction that
 * is undone or rolled back on failure.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro;

namespace AM
{
    /// <summary>
    /// UserRuleDictionary
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.UserRuleDictionary")]
    public class UserRuleDictionary : AomMap<string, AM.UserRule>
    {
        /// <summary>
        /// Hides the inherited static of the same name with this class's schema name; being static,
        /// it is shared by every instance.
        /// </summary>
        static public new string AomStaticSchemaClassName = "AM.UserRuleDictionary";
        /// <summary>
        /// NextKey replaces the '*' with NamingServiceCounter, so a counter of 1 yields "User Rule
        /// (1)".
        /// </summary>
        public static new string NamingServicePattern = "User Rule (*)";
        /// <summary>
        /// ManufactureInstance builds the sub-class only when both this and a non-empty
        /// SubClassName are set; otherwise it builds this class.
        /// </summary>
        public static new Assembly SubClassAssembly;
        public static new string SubClassName;

        /// <summary>
        /// Starts at 1 after ResetNamingServiceCounter, and NextKey advances it past each number it
        /// tries or hands out.
        /// </summary>
        protected ulong NamingServiceCounter;

        #region implementation
        protected UserRuleDictionary() {
            // Names the element property that serves as the map key; GetKeyProperty and
            // SetKeyProperty below read and write that same Name.
            SetKey("Name");
        }

        /// <summary>
        /// The cast throws InvalidCastException if the element is not a UserRule.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((AM.UserRule)o).Name = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((AM.UserRule)o).Name;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            // Goes through the UserRule factory, so a sub-class configured for UserRule also
            // applies to elements created by this map.
            return AM.UserRule.ManufactureInstance();
        }

        #endregion

        // Constructor
        public UserRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer) {
            // The comparer is handed to the base map; the factory below supplies
            // StringComparer.InvariantCultureIgnoreCase.
            SetKey("Name");
        }

        public static new AM.UserRuleDictionary ManufactureInstance()
        {
            AM.UserRuleDictionary value = null;

            // Check whether we're using a sub-class implementation or not
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                // Use the sub-class
                Type theType = SubClassAssembly.GetType(SubClassName);
                // Calls the sub-class's static ManufactureInstance with a single false argument.
                // The 'as' cast turns a result of the wrong type into null, which the check below
                // reports.
                value = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as AM.UserRuleDictionary;
            }
            else
            {
                // Use the generated base class
                value = new AM.UserRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            // Check whether the value was assigned
            if (value == null)
            {
                // Reached when the sub-class factory returns null or an object that is not a
                // UserRuleDictionary.
                throw new AomApplicationException("ERROR: Failed to create an instance of class " + "UserRuleDictionary");
            }

            // Perform any common handling for after construction of the object.
            value.Reset();

            // Attach the array view
            AomArray<AM.UserRule> theArray = AomArray<AM.UserRule>.ManufactureInstance(true);
            // Every dictionary from this factory gets its own new AomArray of UserRule as
            // ArrayView, created with the argument true.
            value.ArrayView = theArray;

            return value;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.UserRuleDictionary"; } }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AM.AMSchema.Definition; } }

        #region Naming Service

        /// <summary>
        /// Restarting at 1 makes the next generated key begin from "User Rule (1)" again.
        /// </summary>
        protected override void ResetNamingServiceCounter()
        { 
            NamingServiceCounter = 1; 
        }

        /// <summary>
        /// Worked example on an empty map with counter 1: the candidate "User Rule (1)" is free, so
        /// it is returned and the counter becomes 2. If "User Rule (1)" already exists, the loop
        /// asks AomMapNamingServiceString.Next for another candidate and the counter becomes 2
        /// before the final step makes it 3.
        /// </summary>
        protected override string NextKey()
        {
            string theString = NamingServicePattern;
            theString = theString.Replace("*", NamingServiceCounter.ToString());
            // Tests the candidate against the keys already in m_collection; the loop runs until a
            // candidate not present is found.
            while (m_collection.ContainsKey(theString))
            {
                theString = AomMapNamingServiceString.Next(theString, NamingServicePattern);
                NamingServiceCounter++;
            }
            // Moves the counter past the key just returned so the next call does not propose the
            // same number first.
            NamingServiceCounter++;

            return theString; 
        }

        #endregion

        public override String ToString()
        {
            // Returns the base class's Xml text rather than a short description.
            return base.Xml;
        }
    }
}


namespace AM
{
    /// <summary>
    /// UserRule
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.UserRule")]
    public class UserRule : AM.Rule
    {
        /// <summary>
        /// Forms the prefix of static schema lookups, for example "AM.UserRule" + "." +
        /// "DisplayName".
        /// </summary>
        static public new string AomStaticSchemaClassName = "AM.UserRule";
        public static new Assembly SubClassAssembly;
        public static new string SubClassName;
        /// <summary>
        /// Serves both as the key in m_attributes and as the attribute suffix in schema lookups.
        /// </summary>
        public const string DisplayNameSchemaName = "DisplayName";
        public const string SIDSchemaName = "SID";

        protected UserRule() {
        }

        public static new AM.UserRule ManufactureInstance()
        {
            AM.UserRule value = null;

            // Check whether we're using a sub-class implementation or not
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                // Use the sub-class
                Type theType = SubClassAssembly.GetType(SubClassName);
                // Unlike the dictionary factory, this one invokes the sub-class's
                // ManufactureInstance with no arguments.
                value = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as AM.UserRule;
            }
            else
            {
                // Use the generated base class
                value = new AM.UserRule();
            }

            // Check whether the value was assigned
            if (value == null)
            {
                // Reached when the sub-class factory returns null or an object that is not a
                // UserRule.
                throw new AomApplicationException("ERROR: Failed to create an instance of class " + "UserRule");
            }

            // Perform any common handling for after construction of the object.
            value.Reset();

            return value;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.UserRule"; } }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AM.AMSchema.Definition; } }

    

        [AomXmlAttribute]
        public string DisplayName { 
            get { 
                // Try to get the sub-classed value 
                object o; 
                // A value stored on this instance wins. Convert.ToString turns a stored null into
                // an empty string.
                if (m_attributes.TryGetValue(DisplayNameSchemaName, out o))
                {
                    return Convert.ToString(o);
                }

                // Access the attribute in the static schema
                AomAttribute theAttribute;
                // With nothing stored, the schema's default for "AM.UserRule.DisplayName" is
                // returned; if the schema lacks that entry, the getter throws.
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + DisplayNameSchemaName, out theAttribute))
                {
                    return Convert.ToString(theAttribute.Default); 
                } 

                // Throw an exception
                throw new ApplicationException("ERROR: The attribute '" + AomStaticSchemaClassName + "." + DisplayNameSchemaName + "' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set {
                PropertyArgs theArgs;

                // Do some prelimunary stuff
                object oldValue;
                bool oldValueIsDefault = false;
                // Finds the previous value for the change event. If nothing is stored, the schema
                // default is used and flagged as default; if the schema also lacks it, oldValue
                // stays null and the flag stays false.
                if (!(m_attributes.TryGetValue(DisplayNameSchemaName, out oldValue)))
                {
                    // Access the attribute in the static schema
                    AomAttribute theAttribute;
                    if (AM.AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + DisplayNameSchemaName, out theAttribute))
                    {
                        oldValue = Convert.ToString(theAttribute.Default);
                        oldValueIsDefault = true;
                    }
                }

                // Signal that a change is occuring
                theArgs = new PropertyArgs(this, DisplayNameSchemaName, true, value, oldValue, oldValueIsDefault);
                // Runs before the value is stored, so if a handler throws, the attribute keeps its
                // old value and no transaction is begun.
                OnChanging(this, theArgs);

                // Modify the property value
                m_attributes[DisplayNameSchemaName] = value;

                // Signal that the change has occurred
                try
                {
                    // The transaction begins after the value is already stored, so it covers only
                    // the OnChanged and OnPropertyChanged handlers.
                    if (TransactionManager != null)
                    {
                        TransactionManager.BeginTransaction();
                    }
                    // Marks the arguments as a completed set before OnChanged; they were created
                    // for the OnChanging event just before.
                    theArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, theArgs);
                    OnPropertyChanged(DisplayNameSchemaName);
                    if (TransactionManager != null)
                    {
                    TransactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // A business rule violation leads to Undo, while any other exception leads to
                    // Rollback. Either way the exception is thrown again to the caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                    if (TransactionManager != null)
                    {
                        TransactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (TransactionManager != null)
                    {
                        TransactionManager.Rollback();
                    }
                    }
                    throw e;
                }
            }
        }

        [AomXmlAttribute]
        public string SID { 
            get { 
                // Try to get the sub-classed value 
                object o; 
                // Same lookup order as DisplayName: the stored value first, then the schema
                // default for "AM.UserRule.SID", and otherwise an exception.
                if (m_attributes.TryGetValue(SIDSchemaName, out o))
                {
                    return Convert.ToString(o);
                }

                // Access the attribute in the static schema
                AomAttribute theAttribute;
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + SIDSchemaName, out theAttribute))
                {
                    return Convert.ToString(theAttribute.Default); 
                } 

                // Throw an exception
                throw new ApplicationException("ERROR: The attribute '" + AomStaticSchemaClassName + "." + SIDSchemaName + "' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set {
                PropertyArgs theArgs;

                // Do some prelimunary stuff
                object oldValue;
                bool oldValueIsDefault = false;
                // When SID has never been set on this instance, the schema default is reported as
                // the old value and flagged as default.
                if (!(m_attributes.TryGetValue(SIDSchemaName, out oldValue)))
                {
                    // Access the attribute in the static schema
                    AomAttribute theAttribute;
                    if (AM.AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + SIDSchemaName, out theAttribute))
                    {
                        oldValue = Convert.ToString(theAttribute.Default);
                        oldValueIsDefault = true;
                    }
                }

                // Signal that a change is occuring
                theArgs = new PropertyArgs(this, SIDSchemaName, true, value, oldValue, oldValueIsDefault);
                // Handlers see the proposed SID before it is stored; an exception here leaves the
                // stored value unchanged.
                OnChanging(this, theArgs);

                // Modify the property value
                m_attributes[SIDSchemaName] = value;

                // Signal that the change has occurred
                try
                {
                    if (TransactionManager != null)
                    {
                        TransactionManager.BeginTransaction();
                    }
                    theArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, theArgs);
                    OnPropertyChanged(SIDSchemaName);
                    if (TransactionManager != null)
                    {
                    TransactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // Undo for business rule violations and Rollback for other failures; either
                    // way the exception is thrown again to the caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                    if (TransactionManager != null)
                    {
                        TransactionManager.Undo();
                        }
                    }
                    else
                    {
                        if (TransactionManager != null)
                    {
                        TransactionManager.Rollback();
                    }
                    }
                    throw e;
                }
            }
        }

        public override String ToString()
        {
            // Like the dictionary, serialises through the base Xml property.
            return base.Xml;
        }
    }
}


namespace AM
{
    /// <summary>
    /// Checks VersionMatchingCriteria values against a pipe-delimited list of their integer values
    /// instead of using the enum type itself.
    /// </summary>
    public class VersionMatchingCriteriaHelpers
    {
        /// <summary>
        /// Holds the string representation of the allowed values of the enumeration
        /// </summary>
        public static string AllowedValues = "|0|1|2|3|";

        /// <summary>
        /// Holds the string representation of the allowed values of the enumeration (WITH INFORMATION) 
        /// </summary>
        public static string AllowedValuesDescription = "|0 (AndAbove)|1 (AndBelow)|2 (Exactly)|3 (AllVersions)|";

        public static bool IsValid(AM.VersionMatchingCriteria theValue)
        {
            // Wrapping the number in pipes prevents partial matches: 2 gives "|2|", which is
            // found; 12 gives "|12|" and -1 gives "|-1|", which are not found even though the
            // digits appear.
            string theTestValue = "|" + Convert.ToString((int)theValue) + "|";

            if (AllowedValues.IndexOf(theTestValue) == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does not consult AllowedValuesDescription; the result is Convert.ToString of the enum
        /// value, which is the enum's own ToString text.
        /// </summary>
        public static string GetDescriptionOf(AM.VersionMatchingCriteria theValue) 
        {
            //  Check whether the value is valid or not
            if (!IsValid(theValue))
            {
                // An integer cast to the enum outside 0 to 3 fails IsValid and lands here, so
                // there is no description for it.
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }

            return Convert.ToString(theValue);
        }
    }
}
