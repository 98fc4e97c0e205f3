#pragma warning disable 1591
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using Eltator;
using Eltator.AM;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Reflection;
using System.IO.Compression;
using System.Web;
using AM;


namespace Eltator.AM
{
    /// <summary>
    /// A map of process rules keyed by each rule's Name. When created through ManufactureInstance,
    /// keys compare case-insensitively using the invariant culture, so "Rule A" and "rule a"
    /// collide. New keys come from a counter-based naming pattern.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.ProcessRuleDictionary")]
    public class ProcessRuleDictionary : AomMap<string, ProcessRule>
    {
        public static System.Reflection.Assembly SubClassAssembly;
        public static String SubClassName;
        /// <summary>
        /// The protected constructor uses the base default comparer, so key comparison may be
        /// case-sensitive. ManufactureInstance uses the case-insensitive constructor instead.
        /// </summary>
        protected ProcessRuleDictionary() : base()
        {
            SetKey("Name");
        }
        /// <summary>
        /// The map key and the rule's Name are the same value. Setting the key renames the rule.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, System.Object value)
        {
            ((ProcessRule)o).Name = (String)value;
        }
        protected override System.Object GetKeyProperty(AomObjectBase o)
        {
            return ((ProcessRule)o).Name; 
        }
        protected override AomObjectBase ManufactureElementInstance()
        {
            return ProcessRule.ManufactureInstance();
        }

        #region Custom Comparers

        /// <summary>
        /// The comparer is passed to the base map and decides which names count as duplicates.
        /// </summary>
        public ProcessRuleDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
        {
            SetKey("Name");
        }
        #endregion Custom Comparers
        /// <summary>
        /// A configured subclass factory is invoked with a single false argument, unlike the
        /// parameterless call used by the other classes. The subclass's ManufactureInstance must
        /// accept one boolean parameter, or InvokeMember throws.
        /// </summary>
        public static ProcessRuleDictionary ManufactureInstance()
        {
            ProcessRuleDictionary objectInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // We need to manufacture a subclass of what we really are, perhaps because we want code reuse
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);

                // Invoke the same construction factory method we are currently in, in the subclass
                objectInstance = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false}) as ProcessRuleDictionary;

                // Check the return type is right
                if (null == objectInstance)
                {
                }
            }
            else
            {
                // Create an instance of this top level class
                objectInstance = new ProcessRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            // Check we have a valid class
            if (null == objectInstance)
            {
                // This is reached only when the subclass factory returned null or a type that is
                // not a ProcessRuleDictionary.
                throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessRuleDictionary");
            }

            // Reset it for first use
            objectInstance.Reset();
            // The array view is attached after Reset, so Reset cannot clear it. It applies on the
            // subclass path too.
            AomArray<ProcessRule> manufacturedArray = AomArray<ProcessRule>.ManufactureInstance(true);
            objectInstance.ArrayView = manufacturedArray;
            // Return it
            return (objectInstance);
        }
        #pragma warning restore 1591

        #region Schema details
        /// <summary>The static AOM Schema class that this object instance was automatically generated from</summary>
        public static string AomStaticSchemaClassName = "AM.ProcessRuleDictionary";

        /// <summary>Returns the AomSchemaClassName for this specific type of AOM object</summary>
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.ProcessRuleDictionary";
            }
        }

        /// <summary>Returns the AomSchemaDefinition of this specific type of AOM object</summary>
        [CategoryAttribute("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        #pragma warning disable 1591
        #endregion Schema details

        #region Naming Service Counter
        /// <summary>
        /// The counter starts at 0 until ResetNamingServiceCounter sets it to 1, so the first
        /// generated name depends on whether a reset has happened.
        /// </summary>
        protected ulong NamingServiceCounter=0;
        public static String NamingServicePattern = "Process Rule (*)";
        /// <summary>
        /// Reset the naming service counter to start off afresh
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }
        /// <summary>Returns a key for a new element to be added to the map</summary>
        protected override string NextKey()
        {
            // For example, with the counter at 1, the pattern yields "Process Rule (1)". If that
            // name is taken, AomMapNamingServiceString.Next derives another candidate and the
            // counter advances. When the loop ends, the counter is incremented once more so the
            // next call starts beyond the returned name.
            String nextKey = NamingServicePattern;
            nextKey = nextKey.Replace("*", NamingServiceCounter.ToString());

            // Make sure it is unique
            while (m_collection.ContainsKey(nextKey))
            {
                nextKey = AomMapNamingServiceString.Next(nextKey, NamingServicePattern);
                // The counter advances on every collision, so it never falls behind names that are
                // already taken. The cost is that some numbers are skipped.
                NamingServiceCounter++;
            }

            NamingServiceCounter++;
            return nextKey;
        }
        #endregion Naming Service Counter

        #pragma warning restore 1591

        #region General helper methods
            /// <summary>Returns the ToString() value for this object</summary>
            public override string ToString()
            {
                return Xml;
            }
        #endregion General helper methods
    }
}
