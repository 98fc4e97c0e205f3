/*
 * Keeps URMRuleItem objects in a string-keyed AomMap where each item's key is its own KeyPath, and
 * generates names for new entries. ManufactureInstance builds the map with a case-insensitive
 * invariant comparer, or through a reflected subclass factory. It then resets the map and attaches
 * a fresh AomArray as its ArrayView. NextKey puts a counter into NamingServicePattern and steps
 * past names already present. ResetNamingServiceCounter restarts that counter at 1.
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
    [AomXmlClassAttribute (FullyQualifiedName="AM.URMRuleItemDictionary")]
    public class URMRuleItemDictionary :  AomMap < string , URMRuleItem > //AM.URMRuleItemDictionary
    {
        public static string AomStaticSchemaClassName = @"AM.URMRuleItemDictionary";
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// Static and writable, so a change applies to every dictionary of this class; NextKey
        /// replaces the asterisk with the counter.
        /// </summary>
        public static string NamingServicePattern =  "New User Rights Rule(*)";

        protected URMRuleItemDictionary() 
        {
            // Both constructors bind the map key to the KeyPath attribute; SetKeyProperty and
            // GetKeyProperty below read and write it.
            SetKey("KeyPath");
        }
        
        /// <summary>
        /// Writing the key goes through the KeyPath setter, so it raises the item's change
        /// notifications and transaction handling.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((URMRuleItem) o).KeyPath = (string) value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((URMRuleItem) o).KeyPath;
        }
        protected override AomObjectBase ManufactureElementInstance () 
        {
            return URMRuleItem.ManufactureInstance();
        }

        public URMRuleItemDictionary (IEqualityComparer < string > theComparer) : base(theComparer)
        {
            SetKey("KeyPath");
        }
        
        public static URMRuleItemDictionary ManufactureInstance() 
        {
            URMRuleItemDictionary newinst = null;
            if ((SubClassAssembly != null) && (SubClassName != null) &&(SubClassName.Length > 0))
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // Unlike URMRuleItem's factory, the subclass factory here is invoked with one
                // argument, false.
                newinst = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null,null,new object [] {false}) as URMRuleItemDictionary;
                if (newinst == null) {
                }
            }
            else 
            {
                // With this comparer, keys that differ only in letter case count as the same key.
                newinst = new URMRuleItemDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (newinst == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemDictionary");
            }
            newinst.Reset();
            AomArray < URMRuleItem > theArrayView = AomArray < URMRuleItem > .ManufactureInstance(true);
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
              return "AM.URMRuleItemDictionary";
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
        /// Example: counter 1 and no existing "New User Rights Rule(1)" return that name and leave
        /// the counter at 2. If the name exists, AomMapNamingServiceString.Next supplies the next
        /// candidate, and the counter grows once per collision plus once at the end.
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
