/*
 * Keyed collection of SignatureGroup elements built on AomMap, where each element's key is its
 * Path. ManufactureInstance either hands off to a configured subclass or creates a map with a
 * case-insensitive invariant comparer, then resets it and attaches a new AomArray as ArrayView.
 * NextKey builds placeholder keys from NamingServicePattern and a per-instance counter.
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
    [AomXmlClass(FullyQualifiedName = "AM.SignatureGroupDictionary")]
    public class SignatureGroupDictionary : AomMap<string, SignatureGroup>
    {
        /// <summary>
        /// Shared subclass hook; the subclass ManufactureInstance is invoked with the single
        /// argument false.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.SignatureGroupDictionary";
        /// <summary>
        /// The * is replaced by the counter value; as a static non-readonly field, a change applies
        /// to every dictionary of this type.
        /// </summary>
        public static string NamingServicePattern = "New Group (*)";
        
        #region Collection Methods...
        /// <summary>
        /// Both constructors register Path as the key property name; the base map reads and writes
        /// keys through the two overrides below.
        /// </summary>
        protected SignatureGroupDictionary()
        {
            SetKey("Path");
        }

        /// <summary>
        /// Writing a key assigns the element's Path property directly, so any change handling that
        /// property has runs on each key assignment.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((SignatureGroup)o).Path = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((SignatureGroup)o).Path;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return SignatureGroup.ManufactureInstance();
        }
        
        public SignatureGroupDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("Path");
        }

        public static SignatureGroupDictionary ManufactureInstance()
        {
            SignatureGroupDictionary instance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type classType = SubClassAssembly.GetType(SubClassName);
                instance = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as SignatureGroupDictionary;
            }
            else
            {
                // StringComparer.InvariantCultureIgnoreCase, passed to the base map here, treats
                // paths that differ only in letter case as equal.
                instance = new SignatureGroupDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureGroupDictionary");
            }

            // Reset runs before ArrayView is assigned, and on both paths a new AomArray created
            // with true is attached.
            instance.Reset();

          	 AomArray<SignatureGroup>	view;
            
            view = AomArray<SignatureGroup>.ManufactureInstance(true);
            instance.ArrayView = view;

            return instance;
        }
        #endregion

        #region Schema Related Methods...

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.SignatureGroupDictionary"; } }
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
        #endregion

        #region NamingService...
        protected ulong NamingServiceCounter;
        
        /// <summary>
        /// Sets the counter back to 1, so the next generated key starts again from "New Group (1)".
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }
        
        /// <summary>
        /// Trace with counter 4: the first candidate is "New Group (4)"; if free it is returned and
        /// the counter becomes 5. Each taken candidate is replaced by
        /// AomMapNamingServiceString.Next and adds one more to the counter.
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
