using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Schema = ValroTro.Aom.Schema;

namespace Teltero.AM
{
    /// <summary>Provides field accessor properties, serialization, event handling, reference counting, copying, saving, deleting, comparison, xml view, and other support methods for the AM.EPAFileRequestCollection aom object map</summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EPAFileRequestCollection")]
    public class EPAFileRequestCollection : AomMap<string, EPAFileRequest>
    {
        /// <summary>Type for system and user extensions to schema, set with a value by Teltero.AM.EPAFileRequestCollectionAssemblyInfo</summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        /// <summary>Type for system and user extensions to schema, set with a value by Teltero.AM.EPAFileRequestCollectionAssemblyInfo</summary>
        public static string             SubClassName     = null;
        
        /// <summary>Do not use. Used internally by the framework</summary>
        protected EPAFileRequestCollection() 
        {  
            // Elements are keyed by their EPAFileIdentifier, the same GUID-normalised string the
            // element setter stores.
            SetKey(EPAFileRequest.EPAFileIdentifierSchemaName);
        }
        
        /// <summary>Used internally by the extension framework, do not override</summary>
        protected override void SetKeyProperty( AomObjectBase o, object value )
        {
            (o as EPAFileRequest).EPAFileIdentifier = (string) value;
        }

        /// <summary>Used internally by the extension framework, do not override</summary>
        protected override object GetKeyProperty( AomObjectBase o )
        {
            // The key is read through the property, so an element with no stored identifier is
            // keyed by its normalised schema default.
            return (o as EPAFileRequest).EPAFileIdentifier;
        }       
        
        /// <summary>Used internally by the extension framework, do not override</summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return( EPAFileRequest.ManufactureInstance() );
        }
        
        /// <summary>Used internally by the extension framework, do not override</summary>
        public EPAFileRequestCollection( IEqualityComparer<string> theComparer )
            : base( theComparer ) 
        { 
            SetKey(EPAFileRequest.EPAFileIdentifierSchemaName); 
        }
                        
        /// <summary>Statically creates an appropriately typed instance of a EPAFileRequestCollection</summary>
        public new static EPAFileRequestCollection ManufactureInstance()
        {
            EPAFileRequestCollection theInstance = null;

            if( SubClassAssembly != null && SubClassName != null && 
                SubClassName.Length > 0 )
            {
                Type t = SubClassAssembly.GetType( SubClassName );
                theInstance = t.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false } ) as EPAFileRequestCollection;

                if (theInstance == null)
                {
                }
            }
            else
            {
                // Keys compare without regard to case, so identifiers differing only in letter
                // case collide as the same key.
                theInstance = new EPAFileRequestCollection( StringComparer.InvariantCultureIgnoreCase );
            }
            
            if (theInstance == null )
            {
                throw new AomApplicationException( "ERROR: Failed to create an instance of class EPAFileRequestCollection" );
            }

            theInstance.Reset();

            // A separate view array is attached after Reset so that Reset does not clear it.
            AomArray<EPAFileRequest> array = AomArray<EPAFileRequest>.ManufactureInstance( true );
            theInstance.ArrayView = array;

            return theInstance;
        }
        
        /// <summary>The AOM schema class name</summary>
        public static string AomStaticSchemaClassName = "AM.EPAFileRequestCollection";
        /// <summary>The AOM schema class name</summary>
        [Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName
        {
            get { return "AM.EPAFileRequestCollection"; }
        }

        /// <summary>Returns the definition of the schema file associated with this object</summary>
        [Category( "Aom Schema Definition" )]
        public override Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        protected override string NextKey()
        {
            // New keys come from the GUID naming service, matching the GUID form the key property
            // normalises to.
            return AomMapNamingServiceGuid.Next();
        }
        
        /// <summary>Return a Xml view of the object</summary>
        public override string ToString()
        {
            return Xml;            
        } 
    }
}
