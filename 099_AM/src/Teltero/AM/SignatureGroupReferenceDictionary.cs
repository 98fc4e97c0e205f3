/*
 * Keyed collection of SignatureGroupReference elements built on AomMap, where each entry's key is
 * the group name held in its Group attribute. ManufactureInstance either hands off to a configured
 * subclass or creates a map with a case-insensitive invariant comparer, then resets it and
 * attaches a new AomArray as ArrayView. NextKey builds placeholder keys from NamingServicePattern
 * and a per-instance counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;

namespace Teltero.AM
{
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.SignatureGroupReferenceDictionary")]
    public class SignatureGroupReferenceDictionary : AomMap<string, SignatureGroupReference>
    {
        /// <summary>
        /// Shared subclass hook; the subclass ManufactureInstance is invoked with the single
        /// argument false.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.SignatureGroupReferenceDictionary";
        /// <summary>
        /// The * is replaced by the counter value; as a static non-readonly field, a change applies
        /// to every dictionary of this type.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";
        
        #region Collection Methods...
        /// <summary>
        /// Both constructors register Group as the key property name; the base map reads and writes
        /// keys through the two overrides below.
        /// </summary>
        protected SignatureGroupReferenceDictionary()
        {
            SetKey("Group");
        }

        /// <summary>
        /// Writing a key goes through the Group setter, so it raises OnChanging and OnChanged on
        /// the element and may open a transaction.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((SignatureGroupReference)o).Group = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((SignatureGroupReference)o).Group;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return SignatureGroupReference.ManufactureInstance();
        }
        
        public SignatureGroupReferenceDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("Group");
        }

        public static SignatureGroupReferenceDictionary ManufactureInstance()
        {
            SignatureGroupReferenceDictionary instance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type classType = SubClassAssembly.GetType(SubClassName);
                instance = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as SignatureGroupReferenceDictionary;
            }
            else
            {
                // StringComparer.InvariantCultureIgnoreCase, passed to the base map here, treats
                // group names that differ only in letter case as equal.
                instance = new SignatureGroupReferenceDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureGroupReferenceDictionary");
            }

            // Reset runs before ArrayView is assigned, and on both paths a new AomArray created
            // with true is attached as the view.
            instance.Reset();

          	 AomArray<SignatureGroupReference>	view;
            
            view = AomArray<SignatureGroupReference>.ManufactureInstance(true);
            instance.ArrayView = view;

            return instance;
        }
        #endregion

        #region Schema Related Methods...

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.SignatureGroupReferenceDictionary"; } }
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
        #endregion

        #region NamingService...
        protected ulong NamingServiceCounter;
        
        /// <summary>
        /// Sets the counter back to 1, so the next generated key starts again from "New Item (1)".
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }
        
        /// <summary>
        /// Trace with counter 1: the first candidate is "New Item (1)"; if free it is returned and
        /// the counter becomes 2. Each taken candidate is replaced by
        /// AomMapNamingServiceString.Next and adds one, so two collisions leave the counter at 4.
        /// </summary>
        protected override string NextKey()
        {
            string next = NamingServicePattern;
            next = next.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(next))
            {
                next = AomMapNamingServiceString.Next(next, NamingServicePattern);
                ++(NamingServiceCounter);
            }
            ++(NamingServiceCounter);
            return next;
        }
        #endregion
        
		/// <summary>
		/// Returns the Xml property instead of the type name.
		/// </summary>
		public override string ToString() { return Xml; }
    }
}
