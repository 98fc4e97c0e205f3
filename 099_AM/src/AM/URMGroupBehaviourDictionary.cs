/*
 * Keeps URMGroupBehaviour objects in a map keyed by each element's DisplayName.
 * ManufactureInstance builds the map with a culture-invariant, case-insensitive comparer unless a
 * registered subclass is used, and then attaches an array view. The overrides below give the base
 * map its key reading and writing, element creation, and generated names built from
 * NamingServicePattern and NamingServiceCounter.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;

namespace AM
{
    [Serializable]
    [AomXmlClassAttribute( FullyQualifiedName = "AM.URMGroupBehaviourDictionary" )]
    public class URMGroupBehaviourDictionary : AomMap<string, URMGroupBehaviour >
    {
        #region member attributes

        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        public static string AomStaticSchemaClassName = "AM.URMGroupBehaviourDictionary";
        /// <summary>
        /// The '*' is replaced by the counter, so after a counter reset the first candidate key is
        /// 'New Group Membership Action(1)'.
        /// </summary>
        public static string NamingServicePattern = "New Group Membership Action(*)";


        // Naming Service Counter
        protected ulong NamingServiceCounter;

        #endregion

        protected URMGroupBehaviourDictionary()
            : base()
        {
            // The protected constructor uses the base's default comparer, while the factory uses
            // the comparer overload instead.
            SetKey("DisplayName");
        }

        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            URMGroupBehaviour tmp = (URMGroupBehaviour)o;
            // Writing the key goes through the DisplayName setter, so the element's change events
            // and transaction handling run.
            tmp.DisplayName = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            URMGroupBehaviour tmp = (URMGroupBehaviour)o;
            return tmp.DisplayName;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return URMGroupBehaviour.ManufactureInstance();
        }

        public URMGroupBehaviourDictionary(IEqualityComparer<string> theComparer) 
            : base(theComparer)
        {
            // Set the objects key
            SetKey("DisplayName");
        }

        public new static URMGroupBehaviourDictionary ManufactureInstance()
        {
            URMGroupBehaviourDictionary obj = null;

            if (URMGroupBehaviourDictionary.SubClassAssembly != null && URMGroupBehaviourDictionary.SubClassName != null && URMGroupBehaviourDictionary.SubClassName.Length > 0)
            {
                Type t = URMGroupBehaviourDictionary.SubClassAssembly.GetType(URMGroupBehaviourDictionary.SubClassName);
                // Unlike the element factory, this subclass factory is invoked with one argument,
                // false.
                obj = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as URMGroupBehaviourDictionary;
            }
            else
            {
                // This comparer treats 'Admins' and 'admins' as equal.
                obj = new URMGroupBehaviourDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMGroupBehaviourDictionary");
            }

            obj.Reset();

            // Create Array View
            AomArray<URMGroupBehaviour> ArrayView = AomArray<URMGroupBehaviour>.ManufactureInstance(true);
            // The array view is attached after Reset, on both creation paths.
            obj.ArrayView = ArrayView;


            return obj;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.URMGroupBehaviourDictionary";
            }
        }

        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return global::AM.AMSchema.Definition;
            }
        }

        protected override void ResetNamingServiceCounter()
        {
            // The counter restarts at 1, so the next generated name begins from '(1)'.
            NamingServiceCounter = 1;

        }

        protected override string NextKey()
        {
            string nextname = NamingServicePattern;
            // For example, with the counter at 1 and '...(1)' already present, the loop asks
            // AomMapNamingServiceString.Next for another candidate and raises the counter to 2,
            // repeating until a free name is found.
            nextname = nextname.Replace("*", NamingServiceCounter.ToString());

            while (m_collection.ContainsKey(nextname))
            {
                nextname = AomMapNamingServiceString.Next(nextname, NamingServicePattern);
                NamingServiceCounter++;
            }

            // This extra increment moves the counter past the name just handed out, so the next
            // call starts from a fresh number.
            NamingServiceCounter++;

            return nextname;
        }

        public override string ToString()
        {
            return this.Xml;
        }
    }
}
