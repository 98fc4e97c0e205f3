/*
 * Holds an ordered list of EPAParentChildAssociation elements as an AomArray, backed by a List
 * created in the constructor. Instances come from two ManufactureInstance overloads. Each either
 * invokes a configured subclass's factory by reflection with one bool argument or calls the
 * constructor, then Resets the result. The parameterless overload asks for a non-view array, and
 * new elements are made through EPAParentChildAssociation.ManufactureInstance.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using System.ComponentModel;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

namespace Brisafen.AM
{
    [AomXmlClass(FullyQualifiedName = "AM.EPAParentChildAssociationCollection")]
    [Serializable]
    public class EPAParentChildAssociationCollection : AomArray<EPAParentChildAssociation>
    {
        #region "Constructors"
        /// <summary>
        /// isViewArray is passed through to AomArray, and m_collection starts empty.
        /// </summary>
        protected EPAParentChildAssociationCollection(bool isViewArray)
            : base(isViewArray)
        {
            m_collection = new List<EPAParentChildAssociation>();
        }

        public static Assembly SubClassAssembly;
        public static string SubClassName;
        public static EPAParentChildAssociationCollection ManufactureInstance()
        {
            EPAParentChildAssociationCollection coll = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type ObjType = SubClassAssembly.GetType(SubClassName);
                // The subclass factory is invoked with a single false argument, so the subclass
                // needs a ManufactureInstance that accepts one bool.
                object tmpObj = ObjType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false });
                coll = tmpObj as EPAParentChildAssociationCollection;
                if (coll == null)
                {
                    // The user has specified a subclass which does not inherit correctly from this base class!
                }
            }
            else
            {
                coll = new EPAParentChildAssociationCollection(false);
                if (coll != null)
                {
                    string prop = "";
                    if (prop.Length > 0)
                    {
                        AomCommonBase sig = null;
                        AMSchema.Definition.IsIndexInInheritanceHierarchy("Brisafen.AM.EPAParentChildAssociation", "", out sig);
                        System.Reflection.PropertyInfo pInfo = typeof(EPAParentChildAssociation).GetProperty("");
                        coll.Indexes[""] = new AomIndex("", pInfo.PropertyType, coll, sig);
                        coll.m_indexProperty = prop;
                    }
                }
            }

            if (coll == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociationCollection");
            }
            else
            {
                // Reset runs on the result of either path before it is returned.
                coll.Reset();
                return coll;
            }
        }
        /// <summary>
        /// Same as the parameterless overload, except that the caller chooses isViewArray, which is
        /// forwarded to the subclass factory or to the constructor.
        /// </summary>
        public static EPAParentChildAssociationCollection ManufactureInstance(bool isViewArray)
        {
            EPAParentChildAssociationCollection coll = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type ObjType = SubClassAssembly.GetType(SubClassName);
                object tmpObj = ObjType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { isViewArray });
                coll = tmpObj as EPAParentChildAssociationCollection;
                if (coll == null)
                {
                    // The user has specified a subclass which does not inherit correctly from this base class!
                }
            }
            else
            {
                coll = new EPAParentChildAssociationCollection(isViewArray);
            }

            if (coll == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociationCollection");
            }
            else
            {
                coll.Reset();
                return coll;
            }
        }
        /// <summary>
        /// Routes element creation through EPAParentChildAssociation.ManufactureInstance, so that
        /// class's own subclass settings and its Reset apply to each new element.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return EPAParentChildAssociation.ManufactureInstance();
        }
        #endregion
        #region "Static Meta-Data"
        public static string AomStaticSchemaClassName = "AM.EPAParentChildAssociationCollection";
        #endregion
        #region "Instance Meta-Data"
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.EPAParentChildAssociationCollection";
            }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
        #endregion
        #region "Indexer"
        /// <summary>
        /// Reads and writes m_collection directly. An index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException from List, and the setter raises no change events and opens
        /// no transaction.
        /// </summary>
        public EPAParentChildAssociation this[int index]
        {
            get
            {
                EPAParentChildAssociation item = m_collection[index];
                return item;
            }
            set
            {
                m_collection[index] = value;
            }
        }
        #endregion
        #region "ToString()"
        /// <summary>
        /// Returns the inherited Xml property.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    }
}
