/*
 * Keeps URMRuleItemPolicy objects in a string-keyed AomMap keyed by the KeyPath each item inherits
 * from URMRuleItem. ManufactureInstance builds the map with a case-insensitive invariant comparer
 * unless a reflected subclass factory is configured. It then resets the map and gives it a fresh
 * AomArray as ArrayView. NextKey generates unused names from NamingServicePattern and a counter
 * that ResetNamingServiceCounter sets back to 1.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

using Eltator.AM;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;


namespace Eltator.AM
{
    [Serializable]
    [AomXmlClassAttribute (FullyQualifiedName="AM.URMRuleItemPolicyDictionary")]
    public class URMRuleItemPolicyDictionary :  AomMap < string , URMRuleItemPolicy > //AM.URMRuleItemPolicyDictionary
    {
        public static string AomStaticSchemaClassName = @"AM.URMRuleItemPolicyDictionary";
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// Static and shared by every map of this class; the asterisk is replaced by the counter in
        /// NextKey.
        /// </summary>
        public static string NamingServicePattern =  "New User Rights Rule Policy(*)";

        protected URMRuleItemPolicyDictionary() 
        {
            SetKey("KeyPath");
        }
        
        /// <summary>
        /// KeyPath is the inherited URMRuleItem property, so assigning a key raises that setter's
        /// notifications and transaction handling.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((URMRuleItemPolicy) o).KeyPath = (string) value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((URMRuleItemPolicy) o).KeyPath;
        }
        protected override AomObjectBase ManufactureElementInstance () 
        {
            return URMRuleItemPolicy.ManufactureInstance();
        }

        public URMRuleItemPolicyDictionary (IEqualityComparer < string > theComparer) : base(theComparer)
        {
            SetKey("KeyPath");
        }
        
        public static URMRuleItemPolicyDictionary ManufactureInstance() 
        {
            URMRuleItemPolicyDictionary newinst = null;
            if ((SubClassAssembly != null) && (SubClassName != null) &&(SubClassName.Length > 0))
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass factory is invoked with the single argument false, and its result
                // must be a URMRuleItemPolicyDictionary or the exception below follows.
                newinst = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null,null,new object [] {false}) as URMRuleItemPolicyDictionary;
                if (newinst == null) {
                }
            }
            else 
            {
                // Keys that differ only in letter case are treated as equal by this comparer.
                newinst = new URMRuleItemPolicyDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (newinst == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemPolicyDictionary");
            }
            newinst.Reset();
            // Each new map gets its own AomArray, created with the argument true, as its array
            // view.
            AomArray < URMRuleItemPolicy > theArrayView = AomArray < URMRuleItemPolicy > .ManufactureInstance(true);
            newinst.ArrayView = theArrayView;
            return newinst;
        }
        //Naming Service Members
        protected ulong NamingServiceCounter ;
      
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName 
        {
            get
            {
              return "AM.URMRuleItemPolicyDictionary";
            }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
           get
           {
              return Eltator.AMSchema.Definition;
           }
        }

        protected override void ResetNamingServiceCounter ()
        {
            NamingServiceCounter = (ulong)1;
        }
        
        /// <summary>
        /// Example: counter 1 and no existing "New User Rights Rule Policy(1)" return that name
        /// with the counter moving to 2. Each collision instead asks AomMapNamingServiceString.Next
        /// for another candidate and adds one more to the counter.
        /// </summary>
        protected override string NextKey ()
        {
            string nextkey = NamingServicePattern;
            nextkey= nextkey.Replace("*",NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(nextkey))
            {
                nextkey = AomMapNamingServiceString.Next(nextkey,NamingServicePattern);
                NamingServiceCounter++; 
            } 
            NamingServiceCounter++;
            return nextkey;
        }

        public override string ToString()
        {
            return Xml;
        }
    }
}
