using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using System.Collections.Generic;
using System.Xml;
using ValroTro.Aom.Serialization.Attributes;
namespace Bravitor.AM
{
	/// <summary>
	///  Manufactures and encapsulates instances of EPAFileCertificateAssociationCollection.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.EPAFileCertificateAssociationCollection")]
	[Serializable]
	public class EPAFileCertificateAssociationCollection:AomArray<EPAFileCertificateAssociation>
	{
		/// <summary>
		/// If both this and SubClassName are set, ManufactureInstance builds the collection through
		/// the named type. That type needs a static ManufactureInstance that takes one bool.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		/// <summary>
		/// Creates an instance of EPAFileCertificateAssociationCollection.  This constructor cannot be used directly.  You must use the manufacturing method defined below.
		/// </summary>
		protected EPAFileCertificateAssociationCollection(bool isViewArray):base(isViewArray)
		{
			// Every instance starts with an empty list, so the indexer is only valid after
			// elements have been added.
			m_collection = new List<EPAFileCertificateAssociation>();
		}

			/// <summary>
		/// Manufacturer for the class.
		/// </summary>
		/// <returns>A reference to the object that was created.
		/// </returns>
		public static EPAFileCertificateAssociationCollection ManufactureInstance()
		{
			EPAFileCertificateAssociationCollection instance = null;
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// No point in invoking an exactly identical method as the one in this class. So only 
				// call if the subclass name is different from this class.
				//
				if( subClassType.Equals(typeof(EPAFileCertificateAssociationCollection)) == false )
				{
					// The parameterless overload always asks the subclass for a non-view array.
					object[] parameters = new object[] {false};
					instance = subClassType.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, parameters ) as EPAFileCertificateAssociationCollection;
				}
			}
			else
			{
			   instance = new EPAFileCertificateAssociationCollection(false);
			}
			if( instance == null )
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPAFileCertificateAssociationCollection");
			}
			instance.Reset();
			return instance;
		}

		/// <summary>
		/// Manufacturer for the class.
		/// </summary>
		/// <returns>A reference to the object that was created.
		/// 
		/// 
		/// </returns>
		/// 
		public static EPAFileCertificateAssociationCollection ManufactureInstance( bool isViewArray )
		{
			EPAFileCertificateAssociationCollection instance = null;
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// No point in invoking an exactly identical method as the one in this class. So only 
				// call if the subclass name is different from this class.
				if( subClassType.Equals(typeof(EPAFileCertificateAssociationCollection)) == false )
				{
					object[] parameters = new object[] { isViewArray };
					// The isViewArray flag is passed on unchanged to the subclass factory, which
					// must accept one boolean argument.
					instance = subClassType.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, parameters ) as EPAFileCertificateAssociationCollection;
				}
			}
			else
			{
			   instance = new EPAFileCertificateAssociationCollection(isViewArray);
			}
			if( instance == null )
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPAFileCertificateAssociationCollection");
			}
			// Reset runs on every collection, including subclass-built ones, before it is
			// returned.
			instance.Reset();
			return instance;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements created by the base array go through the element factory, so element
			// subclass substitution and Reset apply to them too.
			return EPAFileCertificateAssociation.ManufactureInstance();
		}

        /// <summary>
        /// (optional) String identifier for the instance of Aom schema. Its fully qualified form consists of namespace path and the class name. For example; "MachineManager.MDBSchema.ResourceFileSystem"
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.EPAFileCertificateAssociationCollection";
            }
        }

        /// <summary>
        /// static schema definition property to refer to the schema definition that contains subject class
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
        /// <summary>
        /// Index operator for EPAFileCertificateAssociationCollection
        /// </summary>
		public EPAFileCertificateAssociation this[int index]
		{
			get
			{
			    // Indexing goes straight to the list, so an index outside 0 to Count minus 1
			    // throws ArgumentOutOfRangeException.
			    return m_collection[index];
			}
            set
			{
                // Assignment through the indexer writes the list directly and raises none of the
                // change events or transactions used by the element setters.
                m_collection[index] = value;
			}
		}
		public override string ToString()
		{
			// The string form is the collection's XML.
			return Xml;
		}

		public static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociationCollection";
	}
}
