using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Schema = ValroTro.Aom.Schema;

namespace Teltero.AM
{
    /// <summary>Provides field accessor properties, serialization, reference counting, copying, saving, deleting, comparison, xml view, and other support methods for the AM.EPAFileCertificateAssociationCollection aom object array</summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EPAFileCertificateAssociationCollection")]
    public class EPAFileCertificateAssociationCollection : AomArray<EPAFileCertificateAssociation>
    {
        /// <summary>Array type for system and user extensions to schema, set with a value by Teltero.AM.EPAFileCertificateAssociationCollectionAssemblyInfo</summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        /// <summary>Array type for system and user extensions to schema, set with a value by Teltero.AM.EPAFileCertificateAssociationCollectionAssemblyInfo</summary>
        public static string             SubClassName     = null;
        
        /// <summary>Do not use. Used internally by the framework</summary>
        protected EPAFileCertificateAssociationCollection( bool isViewArray ) : base( isViewArray )  
        {
            // The backing list is created here so the indexer below can read and write
            // m_collection as soon as the constructor returns.
            m_collection = new List<EPAFileCertificateAssociation>();
        }
        
        /// <summary>Statically creates an appropriately typed instance of a EPAFileCertificateAssociationCollection</summary>
        public new static EPAFileCertificateAssociationCollection ManufactureInstance()
        {
            EPAFileCertificateAssociationCollection theInstance = null;

            // When an extension type is registered, creation is delegated to its static
            // ManufactureInstance through reflection, passing false so the result is not a view
            // array; both static fields must be set and the name non-empty.
            if( SubClassAssembly != null && SubClassName != null && 
                SubClassName.Length > 0 )
            {
                Type t = SubClassAssembly.GetType( SubClassName );
                // A registered type that cannot be cast to this class yields null here, and the
                // check further down then throws.
                theInstance = t.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false } ) as EPAFileCertificateAssociationCollection;

                if (theInstance == null)
                {
                }
            }
            else
            {
                theInstance = new EPAFileCertificateAssociationCollection( false );

                if (theInstance != null)
                {
                    // The index property name is empty, so the block below never runs and this
                    // collection gets no index.
                    string indexProperty = "";

                    if (indexProperty.Length > 0)
                    {
                        AomCommonBase info = null;

                        AMSchema.Definition.IsIndexInInheritanceHierarchy( "Teltero.AM.EPAFileCertificateAssociation", "", out info );
                        System.Reflection.PropertyInfo p = typeof( EPAFileCertificateAssociation ).GetProperty( "" );
                        theInstance.Indexes.Add( "", new AomIndex( "", p.PropertyType, theInstance, info ) );
                        theInstance.m_indexProperty = indexProperty;
                    }
                }
            }

            // Every creation path ends here, so a failed subclass lookup or cast surfaces as an
            // AomApplicationException instead of a null return.
            if (theInstance == null )
            {
                throw new AomApplicationException( "ERROR: Failed to create an instance of class EPAFileCertificateAssociationCollection" );
            }

            // Reset runs on both the subclass and the direct path, so each caller receives an
            // instance in the same starting state.
            theInstance.Reset();

            return theInstance;
        }

        /// <summary>Statically creates an appropriately typed instance of a EPAFileCertificateAssociationCollection</summary>
        public new static EPAFileCertificateAssociationCollection ManufactureInstance( bool isViewArray )
        {
            EPAFileCertificateAssociationCollection theInstance = null;

            if ( SubClassAssembly != null && SubClassName != null && 
                SubClassName.Length > 0 )
            {
                Type t = SubClassAssembly.GetType( SubClassName );
                // This overload forwards the caller's isViewArray flag to the extension type
                // instead of always passing false.
                theInstance = t.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { isViewArray } ) as EPAFileCertificateAssociationCollection;

                if (theInstance == null)
                {
                }
            }
            else
            {
                // Unlike the parameterless overload, this path never looks at index properties.
                theInstance = new EPAFileCertificateAssociationCollection( isViewArray );
            }

            if (theInstance == null )
            {
                throw new AomApplicationException( "ERROR: Failed to create an instance of class EPAFileCertificateAssociationCollection" );
            }

            theInstance.Reset();

            return theInstance;
        }

        /// <summary>Used internally by the extension framework, do not override</summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            // Elements are built through the element's own factory so that a registered extension
            // of EPAFileRequest's sibling type is honoured here too.
            return EPAFileCertificateAssociation.ManufactureInstance();
        }

        /// <summary>The AOM schema class name</summary>
        public static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociationCollection";
        /// <summary>The AOM schema class name</summary>
        [Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName
        {
            get { return "AM.EPAFileCertificateAssociationCollection"; }
        }

        /// <summary>Returns the definition of the schema file associated with this object</summary>
        [Category( "Aom Schema Definition" )]
        public override Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }
        /// <summary>The object at the given index</summary>
        public new EPAFileCertificateAssociation this[ int index ]
        {
            // The indexer goes straight to the list, so no change events fire and an out-of-range
            // index throws ArgumentOutOfRangeException.
            get { return m_collection[index]; }

            set 
            { 
                m_collection[index] = value; 
            }
        }

        /// <summary>Return a Xml view of the object</summary>
        public override string ToString()
        {
            return Xml;            
        } 
    }
}
