/*
 * Keyed collection of File objects indexed by each element's CommandLine. ManufactureInstance uses
 * a reflected subclass when SubClassAssembly and SubClassName are set; otherwise it builds an
 * instance with an invariant-culture ignore-case comparer. It then resets the instance and
 * attaches a new AomArray of File as ArrayView. The base map drives the overrides: the key
 * accessors read and write CommandLine, ManufactureElementInstance supplies new File elements, and
 * NextKey generates unused placeholder keys from NamingServicePattern using NamingServiceCounter.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
namespace Brisafen.AM {
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.FileCollection")]
    public class FileCollection : AomMap<string, File> {
        ///<summary>The name of the assembly to load when creating a new instance</summary>
        /// <remarks>Set this static to override the creation of AM.FileCollection with a different subclass</remarks>
        public static System.Reflection.Assembly SubClassAssembly;
        ///<summary>The name of the sub class to create</summary>
        /// <remarks>Set this static to override the creation of AM.FileCollection with a different subclass</remarks>
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.FileCollection";
        /// <summary>
        /// With a counter of 2, the first candidate key is "New Item (2)".
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";
        #region Static Methods and Properties
        #endregion Static Methods and Properties
        #region Member Variables
        protected ulong NamingServiceCounter;
        #endregion Member Variables
        #region Constructors
        protected FileCollection(){
            // Registers CommandLine as the key attribute for the base map.
            SetKey("CommandLine");
            
        }
        /// <summary>
        /// Writes the key back into the element with unchecked casts, so the element must be a File
        /// and the value a string or null, or an InvalidCastException results.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value){
            ((File)o).CommandLine = (string) value;
        }
        protected override object GetKeyProperty(AomObjectBase o){ 
            return ((File)o).CommandLine;
        }
        protected override AomObjectBase ManufactureElementInstance(){
                 return File.ManufactureInstance();
        }
        public FileCollection(System.Collections.Generic.IEqualityComparer<string>theComparer): base(theComparer){
            SetKey("CommandLine");
        }
        #endregion Constructors
        #region Manufacturer
        public static FileCollection ManufactureInstance() {
            FileCollection instance = null;
            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                instance = subClassType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,new object[] { false } ) as FileCollection;
                if (instance == null) {
                }
            }
            else {
                // Ignore-case comparison means command lines that differ only in letter case map
                // to the same key.
                instance = new FileCollection(System.StringComparer.InvariantCultureIgnoreCase);
            }
            if(instance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class FileCollection");
            }
            // Reset runs before ArrayView is assigned, on both creation paths.
            instance.Reset();
            AomArray< File> array = AomArray< File>.ManufactureInstance(true);
            instance.ArrayView = array;
            return instance;
        }
        #endregion Manufacturer
        #region Public Methods

        #endregion Public Methods
        #region Public Properties
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName{
            get {
                return  "AM.FileCollection";
            }
        }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition{
            get {
                return  AMSchema.Definition;
            }
        }

        #endregion Public Properties
        #region Event Triggers

        #endregion Event Triggers
        #region Event Handlers

        #endregion Event Handlers
        #region Event Delegates

        #endregion Event Delegates
        #region Query Method Override
        #endregion Query Method Override
        #region IEnumerable Method Overrides
        protected override void ResetNamingServiceCounter(){
            NamingServiceCounter = 1;
        }
        /// <summary>
        /// Example: with counter 1 and no existing "New Item (1)", this returns that key and sets
        /// the counter to 2. Each collision replaces the candidate through
        /// AomMapNamingServiceString.Next and adds one more to the counter.
        /// </summary>
        protected override string NextKey(){
            string newKey = NamingServicePattern;
            newKey = newKey.Replace("*",NamingServiceCounter.ToString());
            while( m_collection.ContainsKey(newKey)){
                newKey = AomMapNamingServiceString.Next(newKey,NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;
            return newKey;
        }
        #endregion IEnumerable Method Overrides
        #region ToString Method Override
        public override string ToString() {
            return Xml;
        }
        #endregion ToString Method Override
    }
}
