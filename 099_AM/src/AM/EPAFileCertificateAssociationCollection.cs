using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
    /// <summary>
    /// A typed list of file-certificate links kept in the inherited m_collection list.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EPAFileCertificateAssociationCollection")]
    public class EPAFileCertificateAssociationCollection : AomArray<EPAFileCertificateAssociation>
    {

		/// <summary>
		/// Create instances of this class through this method.
		/// </summary>
        /// <returns>Instance of this class</returns>
        /// <exception cref="AomApplicationException">Thrown when the class could not be'manufactured'</exception>
		public static EPAFileCertificateAssociationCollection ManufactureInstance()
		{
			EPAFileCertificateAssociationCollection ret = null;

			if (SubClassAssembly != null && (null != SubClassName && SubClassName.Length > 0))
			{
				Type manufactureType = SubClassAssembly.GetType(SubClassName);
				object[] constructorParameters = { false };
				// The parameterless overload always asks the subclass for a non-view array; the
				// subclass must expose a static ManufactureInstance taking one bool.
				ret = manufactureType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, constructorParameters) as EPAFileCertificateAssociationCollection;
			}
			else
			{
				ret = new EPAFileCertificateAssociationCollection(false);
				if (ret != null)
				{
				    // The index name is empty, so this block never runs and no index is
				    // registered.
				    String indexToUse = "";
					if(indexToUse.Length > 0)
					{
						AomCommonBase class1Found = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy("AM.EPAFileCertificateAssociation", "", out class1Found);

						PropertyInfo pi = typeof(EPAFileCertificateAssociation).GetProperty("");
						ret.Indexes[""] = new AomIndex("", pi.PropertyType, ret, class1Found);
						ret.m_indexProperty = indexToUse;
					}
				}

			}

			if (ret == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileCertificateAssociationCollection");
			}

			// Reset runs whichever way the instance was built.
			ret.Reset();
			return ret;
		}

		/// <summary>
		/// Create instances of this class through this method.
		/// </summary>
        /// <param name="isViewArray">Flag indicating whether or not the collection is a view array.</param>
        /// <returns>Instance of this class</returns>
        /// <exception cref="AomApplicationException">Thrown when the class could not be'manufactured'</exception>
		public static EPAFileCertificateAssociationCollection ManufactureInstance(bool isViewArray)
		{
			EPAFileCertificateAssociationCollection ret = null;

			if (SubClassAssembly != null && (null != SubClassName && SubClassName.Length > 0))
			{
				Type manufactureType = SubClassAssembly.GetType(SubClassName);
				object[] constructorParameters = { isViewArray };
				// The flag is passed through unchanged, so the subclass decides how a view array
				// behaves.
				ret = manufactureType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, constructorParameters) as EPAFileCertificateAssociationCollection;
			}
			else
			{
				ret = new EPAFileCertificateAssociationCollection(isViewArray);
			}

			if (ret == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileCertificateAssociationCollection");
			}

			ret.Reset();
			return ret;
		}

		/// <summary>
		/// Special Constructor used by derived/sub classes to 'manufacture' instances of
		/// this class.   These sub classes may be in different assemblies so this object
		/// must provide a constructor which invokes the base class constructor.
		/// </summary>
		/// <param name="isViewArray">Flag indicating whether or not the collection is a view array.</param>
		protected EPAFileCertificateAssociationCollection(bool isViewArray) : base(isViewArray)
		{
			// Each instance gets its own empty list here, so a new collection starts with zero
			// elements.
			m_collection = new List<EPAFileCertificateAssociation>();
		}	
		
		// The static Assembly object that this class will use to 'manufacture' instances.
		// This will be set when the AomObjectFactory initializes the AM.EPAFileCertificateAssociationCollection class
		public new static System.Reflection.Assembly SubClassAssembly = null;

		// The type name of the object in the AM.EPAFileCertificateAssociationCollection.SubClassAssembly assembly that represents this
		// class.  The type name will be fully qualified including namespace
		public new static string SubClassName = null;				

		// The name of the schema class of this object.
		public new static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociationCollection";

		/// <summary>
		/// Provides access to the name of the schema class that this object is an instance of
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName		
        { 
            get
            {
                return "AM.EPAFileCertificateAssociationCollection";
            }
        }

        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        #region ManufactureElementInstance()
        /// <summary>
        /// Elements of a EPAFileCertificateAssociation container are created through this method
        /// </summary>
        /// <returns>A new instance of a EPAFileCertificateAssociation</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements go through the element type's own factory, so a registered subclass of the
			// link type is honoured for each new element.
			return EPAFileCertificateAssociation.ManufactureInstance();
		}
        #endregion

        #region indexor
        /// <summary>
        /// Provides access to elements of the collection
        /// </summary>
        public new EPAFileCertificateAssociation this[int index]  // indexer declaration
        {
          get 
            {
				// Out-of-range indexes throw ArgumentOutOfRangeException from the list.
				return m_collection[index];
            }
          set
			{
				// Assigning through this indexer writes the list directly, without the change
				// events or transactions that the attribute setters raise.
				m_collection[index] = value;
			}
        }
        #endregion        

        #region ToString()
    	/// <summary>
    	/// Dumps the object out as Xml for debugging purposes.
    	/// </summary>
		public override string ToString()
		{
			return (base.Xml);
		}
        #endregion
        
    } // ends class EPAFileCertificateAssociationCollection

} // ends namespace AM
