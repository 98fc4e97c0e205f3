using ValroTro.Aom.Serialization.Attributes;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;

namespace Eltator.AM
{
    /// <summary>
    ///  Contains an array of EPAParentChildAssociation objects.
    /// </summary>
    [AomXmlClass(FullyQualifiedName = "AM.EPAParentChildAssociationCollection")]
    [Serializable()]
    public class EPAParentChildAssociationCollection : AomArray<EPAParentChildAssociation>
    {

        /// <summary>
        ///  Defines the static schema class name of this class.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.EPAParentChildAssociationCollection";


        #region Subclass Support Members

        /// <summary>
        ///  Contains the assembly that contains the class to be used when manufacturing instances of this class
        /// </summary>
        /// <remarks>
        ///  If SubClassAssembly and SubClassName are defined then the ManufactureInstance() method will attempt to use these values
        ///  to manufacture an instance of the subclassing class.
        /// </remarks>
        public static System.Reflection.Assembly SubClassAssembly;

        /// <summary>
        ///  Contains the name of class to be used when manufacturing instances of this class
        /// </summary>
        /// <remarks>
        ///  If SubClassAssembly and SubClassName are defined then the ManufactureInstance() method will attempt to use these values
        ///  to manufacture an instance of the subclassing class.
        /// </remarks>
        public static string SubClassName;
        #endregion



        /// <summary>
        /// Class constructor, class cannot be instantiate normally like normal c# class so protected
        /// constructor prevents external parties from instantiating the class. New instances are created
        /// using the ManufactureInstance factory method. Make sure that any automatic initialization
        /// that is performed by this class is done within the Reset() method so state is reset after
        /// ManufactureInstance().
        /// </summary>
        protected EPAParentChildAssociationCollection(bool isViewArray) : base(isViewArray)
        {
            // The backing list is created in the constructor, not in Reset, so it already exists
            // when Reset and the indexer first touch it.
            m_collection = new List<EPAParentChildAssociation>();

            // Don't perform initialisation here, use Reset()
        }

        // Class factory methods.
        public static EPAParentChildAssociationCollection ManufactureInstance()
        {

            EPAParentChildAssociationCollection m = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type typ = SubClassAssembly.GetType(SubClassName);
                // The parameterless factory asks the subclass for a non-view array by passing
                // false, so the subclass must expose ManufactureInstance(bool).
                m = typ.InvokeMember("ManufactureInstance", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, new object[] { false}) as EPAParentChildAssociationCollection;
            }
            else
            {
                m = new EPAParentChildAssociationCollection(false);
                if (m != null)
                {
                    // indexName is always empty here, so the block below never runs and no index
                    // is created.
                    string indexName = "";
                    if (indexName.Length > 0)
                    {
                        ValroTro.Aom.Schema.Structures.AomCommonBase parentSchemaObject = null;
                        AMSchema.Definition.IsIndexInInheritanceHierarchy("Eltator.AM.EPAParentChildAssociation", "", out parentSchemaObject);
                        System.Reflection.PropertyInfo property = typeof(EPAParentChildAssociation).GetProperty(indexName);
                        m.Indexes[indexName] = new AomIndex(indexName, property.PropertyType, m, parentSchemaObject);

                        m.m_indexProperty = indexName;
                    }

                }

            }

            if (m == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class " + "EPAParentChildAssociationCollection");
            }

            // Reset runs after construction on both paths.
            m.Reset();

            return m;

        }

        /// <summary>
        /// Unlike the parameterless overload, this path never reaches the index setup.
        /// </summary>
        public static EPAParentChildAssociationCollection ManufactureInstance(bool isViewArray)
        {

            EPAParentChildAssociationCollection m = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type typ = SubClassAssembly.GetType(SubClassName);
                // The isViewArray flag is forwarded unchanged to the subclass factory.
                m = typ.InvokeMember("ManufactureInstance", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, new object[] { isViewArray}) as EPAParentChildAssociationCollection;
            }
            else
            {
                // If no subclass is defined then manufacture an instance of this class.
                m = new EPAParentChildAssociationCollection(isViewArray);
            }

            if (m == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class " + "EPAParentChildAssociationCollection");
            }

            m.Reset();

            return m;

        }

        /// <summary>
        /// This method returns a new instance of EPAParentChildAssociation. It must be implemented to allow membership of AomArrays.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {

            // The base array calls this when it needs a new element, so elements pass through the
            // element class's own factory and any subclass set for it.
            return (EPAParentChildAssociation.ManufactureInstance());

        }


        /// <summary>
        /// Defines the schema class name of this implementation. If this class cannot be manufactured for
        /// any reason then the class identified via AomXmlClassAttribute is instead used, e.g. the static schema definition will be associated with
        /// an instance of  AM.EPAParentChildAssociationCollection
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return ("AM.EPAParentChildAssociationCollection");
            }
        }


        /// <summary>
        /// Defines the schema definition that should be used when processing instances of this class.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return (AMSchema.Definition);
            }
        }




        #region Element Property Methods / Generic Indexers

        public EPAParentChildAssociation this[int index]
        {
            get
            {
                // This reads the list directly: an index outside 0 to Count-1 throws
                // ArgumentOutOfRangeException.
                return this.m_collection[index];
            }
            set
            {
                // The assignment writes straight into the list, bypassing ownership checks and
                // change events, and it accepts null.
                this.m_collection[index] = value;
            }
        }



        #endregion



        /// <summary>
        /// Stringifies an instance of this object.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
        }

    }






}
