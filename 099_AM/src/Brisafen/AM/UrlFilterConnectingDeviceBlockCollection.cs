/*
 * Holds an ordered, list-backed array of UrlFilterConnectingDeviceToBlock elements. Two factories
 * build it. The parameterless one passes false as isViewArray on both of its paths, while the bool
 * overload forwards its argument. Both can hand creation to a subclass by reflection and both call
 * Reset before returning. New elements come from
 * UrlFilterConnectingDeviceToBlock.ManufactureInstance, and the typed indexer reads and writes the
 * backing list directly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
//////////////////////////////////////////////////////////////////////////////
	
	/// <summary>
	///   Class class definition for 'AM.UrlFilterConnectingDeviceBlockCollection'
    /// </summary>
	[Serializable]
    [AomXmlClass(FullyQualifiedName="AM.UrlFilterConnectingDeviceBlockCollection")]
	public class UrlFilterConnectingDeviceBlockCollection : AomArray<UrlFilterConnectingDeviceToBlock>
	{
        #region Aom Properties and Methods

        /// <summary>
        /// Set this together with SubClassName to redirect both factories to a subclass. The fields
        /// are static and affect every later call.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;
        public static string AomStaticSchemaClassName = "AM.UrlFilterConnectingDeviceBlockCollection";

        /// <summary>
        /// Constructor
        /// </summary>
        protected UrlFilterConnectingDeviceBlockCollection (bool isViewArray) : base (isViewArray)
        {
            // The backing store is a plain List, so positions follow insertion order and the
            // indexer below uses List's bounds checks.
            m_collection = new List<UrlFilterConnectingDeviceToBlock>();
        }
 
        /// <summary>
        /// A subclass's static ManufactureInstance, if configured, is invoked with one false
        /// argument and must accept a single bool. A result that does not cast to this type becomes
        /// null and raises AomApplicationException.
        /// </summary>
        public static UrlFilterConnectingDeviceBlockCollection ManufactureInstance ()
        {
            UrlFilterConnectingDeviceBlockCollection instance = null;
            if (UrlFilterConnectingDeviceBlockCollection.SubClassAssembly != null && UrlFilterConnectingDeviceBlockCollection.SubClassName != null && UrlFilterConnectingDeviceBlockCollection.SubClassName.Length > 0)
            {
                Type type = UrlFilterConnectingDeviceBlockCollection.SubClassAssembly.GetType(UrlFilterConnectingDeviceBlockCollection.SubClassName);
                instance = type.InvokeMember("ManufactureInstance",
				                             BindingFlags.InvokeMethod,
                                             null,
                                             null,
                                             new object[] { false }) as UrlFilterConnectingDeviceBlockCollection;
                if (instance == null)
                {
                    // To allow debugging - however ideally you shouldn't get here as the method should not be defined in
                    // the subclass - i.e. you can delete the definition of the method in the subclass and and above line 
                    // should still work.
                }
            }
            else
            {
                instance = new UrlFilterConnectingDeviceBlockCollection(false);
                if (instance != null)
                {
                    // Set the index properties here.
                    string indexProperty = "";
                    if (indexProperty.Length > 0)
                    {
                        AomCommonBase aomCommonBase = null;
                        AMSchema.Definition.IsIndexInInheritanceHierarchy("Brisafen.AM.UrlFilterConnectingDeviceToBlock", "", out aomCommonBase);
                        PropertyInfo propertyInfo = typeof(UrlFilterConnectingDeviceToBlock).GetProperty("");
                        instance.Indexes[""] = new AomIndex("", propertyInfo.PropertyType, instance, aomCommonBase);
                        instance.m_indexProperty = indexProperty;
                    }
                  }
            }

            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterConnectingDeviceBlockCollection");
            }
            
            // Reset runs on whichever instance was built before it is returned.
            instance.Reset();

            return instance;
        }
 
        /// <summary>
        /// Behaves like the parameterless factory, except that isViewArray is forwarded both to the
        /// constructor and to the subclass factory.
        /// </summary>
        public static UrlFilterConnectingDeviceBlockCollection ManufactureInstance (bool isViewArray)
        {
            UrlFilterConnectingDeviceBlockCollection instance = null;
            if (UrlFilterConnectingDeviceBlockCollection.SubClassAssembly != null && UrlFilterConnectingDeviceBlockCollection.SubClassName != null && UrlFilterConnectingDeviceBlockCollection.SubClassName.Length > 0)
            {
                Type type = UrlFilterConnectingDeviceBlockCollection.SubClassAssembly.GetType(UrlFilterConnectingDeviceBlockCollection.SubClassName);
                instance = type.InvokeMember("ManufactureInstance",
				                             BindingFlags.InvokeMethod,
                                             null,
                                             null,
                                             new object[] { isViewArray }) as UrlFilterConnectingDeviceBlockCollection;
                if (instance == null)
                {
                    // To allow debugging - however ideally you shouldn't get here as the method should not be defined in
                    // the subclass - i.e. you can delete the definition of the method in the subclass and and above line 
                    // should still work.
                }
            }
            else
            {
                instance = new UrlFilterConnectingDeviceBlockCollection(isViewArray);
            }

            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterConnectingDeviceBlockCollection");
            }
            
            instance.Reset();

            return instance;
        }

        /// <summary>
        /// Each new element is created through UrlFilterBlockedUrl.ManufactureInstance, so element
        /// creation follows that type's subclass setting.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            // New elements are created through
            // UrlFilterConnectingDeviceToBlock.ManufactureInstance rather than a constructor, so
            // they follow that type's own creation rules.
            return UrlFilterConnectingDeviceToBlock.ManufactureInstance();
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string  AomSchemaClassName
        {
            get { return ("AM.UrlFilterConnectingDeviceBlockCollection"); }
        }
 
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return (AMSchema.Definition); }
        } 
        #endregion

        #region Overridden Array Methods

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the List. The
        /// getter casts each element back to UrlFilterConnectingDeviceToBlock.
        /// </summary>
        public UrlFilterConnectingDeviceToBlock this[Int32 index]
        {
            get { return ((UrlFilterConnectingDeviceToBlock)(this.m_collection[index])); }
            // Replaces the slot in place and raises no change event itself, unlike the attribute
            // setters of the element classes.
            set { this.m_collection[index] = value; }
        }

        #endregion

        #region Overridden Base Methods

        public override string ToString()
        {
            // Returns the serialized Xml of the whole array rather than the type name.
            return (this.Xml);
        }

        #endregion

        #region Links

		#endregion
	}
 
//////////////////////////////////////////////////////////////////////////////
}
