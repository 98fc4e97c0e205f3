/*
 * Keyed collection of SignatureFile elements built on AomMap, where each element's key is its
 * SHA1Hash. ManufactureInstance either hands off to a configured subclass or creates a map with a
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
    [AomXmlClass(FullyQualifiedName = "AM.SignatureFileCollection")]
    public class SignatureFileCollection : AomMap<string, SignatureFile>
    {
        /// <summary>
        /// Shared subclass hook; unlike the element factories, the subclass ManufactureInstance is
        /// invoked with one argument, false.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.SignatureFileCollection";
        /// <summary>
        /// The * is replaced by the counter value; as a static non-readonly field, any change
        /// applies to every collection of this type.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";
        
        #region Collection Methods...
        /// <summary>
        /// Both constructors register SHA1Hash as the key property name; the base map then reads
        /// and writes keys through the two overrides below.
        /// </summary>
        protected SignatureFileCollection()
        {
            SetKey("SHA1Hash");
        }

        /// <summary>
        /// Setting a key goes through the SHA1Hash property setter, so it raises OnChanging and
        /// OnChanged on the element and may open a transaction.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((SignatureFile)o).SHA1Hash = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((SignatureFile)o).SHA1Hash;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return SignatureFile.ManufactureInstance();
        }
        
        public SignatureFileCollection(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("SHA1Hash");
        }

        public static SignatureFileCollection ManufactureInstance()
        {
            SignatureFileCollection instance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type classType = SubClassAssembly.GetType(SubClassName);
                instance = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as SignatureFileCollection;
            }
            else
            {
                // The default instance passes StringComparer.InvariantCultureIgnoreCase to the
                // base map, a comparer that treats "AB12" and "ab12" as equal.
                instance = new SignatureFileCollection(StringComparer.InvariantCultureIgnoreCase);
            }

            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureFileCollection");
            }

            // Reset runs before ArrayView is assigned, and on both paths a new AomArray created
            // with true is attached as the view.
            instance.Reset();

          	 AomArray<SignatureFile>	view;
            
            view = AomArray<SignatureFile>.ManufactureInstance(true);
            instance.ArrayView = view;

            return instance;
        }
        #endregion

        #region Schema Related Methods...

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.SignatureFileCollection"; } }
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
        #endregion

        #region NamingService...
        /// <summary>
        /// Per-instance counter for generated keys; ResetNamingServiceCounter sets it back to 1.
        /// </summary>
        protected ulong NamingServiceCounter;
        
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }
        
        /// <summary>
        /// Trace with counter 1: the first candidate is "New Item (1)"; if it is free it is
        /// returned and the counter becomes 2. Each taken candidate is replaced by
        /// AomMapNamingServiceString.Next and adds one, so one collision leaves the counter at 3.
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
		/// Returns the Xml property, so printing the collection shows its Xml text.
		/// </summary>
		public override string ToString() { return Xml; }
    }
}
