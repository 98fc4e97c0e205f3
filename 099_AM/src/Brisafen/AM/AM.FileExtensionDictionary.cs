/*
 * Keyed collection of FileExtension objects that indexes each element by its Name attribute;
 * instances built by ManufactureInstance compare names case-insensitively. ManufactureInstance
 * either hands creation to a configured subclass through reflection or builds this class with an
 * invariant-culture ignore-case comparer. Either way it then resets the instance and attaches a
 * fresh AomArray as its ArrayView. The base map calls the overrides here: the key accessors read
 * and write Name, ManufactureElementInstance creates new elements, and NextKey makes unused names
 * from NamingServicePattern. NamingServiceCounter carries that numbering between calls.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
namespace Brisafen.AM {
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.FileExtensionDictionary")]
    public class FileExtensionDictionary : AomMap<string, FileExtension> {
        ///<summary>The name of the assembly to load when creating a new instance</summary>
        /// <remarks>Set this static to override the creation of AM.FileExtensionDictionary with a different subclass</remarks>
        public static System.Reflection.Assembly SubClassAssembly;
        ///<summary>The name of the sub class to create</summary>
        /// <remarks>Set this static to override the creation of AM.FileExtensionDictionary with a different subclass</remarks>
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.FileExtensionDictionary";
        /// <summary>
        /// The asterisk is replaced with the counter, so a counter of 3 gives the candidate "New
        /// Ext(3)".
        /// </summary>
        public static string NamingServicePattern = "New Ext(*)";
        #region Static Methods and Properties
        #endregion Static Methods and Properties
        #region Member Variables
        /// <summary>
        /// Next number NextKey tries first; ResetNamingServiceCounter sets it back to 1.
        /// </summary>
        protected ulong NamingServiceCounter;
        #endregion Member Variables
        #region Constructors
        /// <summary>
        /// Registers Name as the key attribute; unlike the public constructor, this one passes no
        /// comparer to the base map.
        /// </summary>
        protected FileExtensionDictionary(){
            SetKey("Name");
            
        }
        protected override void SetKeyProperty(AomObjectBase o, object value){
            ((FileExtension)o).Name = (string) value;
        }
        protected override object GetKeyProperty(AomObjectBase o){ 
            return ((FileExtension)o).Name;
        }
        protected override AomObjectBase ManufactureElementInstance(){
                 return FileExtension.ManufactureInstance();
        }
        public FileExtensionDictionary(System.Collections.Generic.IEqualityComparer<string>theComparer): base(theComparer){
            SetKey("Name");
        }
        #endregion Constructors
        #region Manufacturer
        public static FileExtensionDictionary ManufactureInstance() {
            FileExtensionDictionary instance = null;
            // The subclass override applies only when both statics are set and the name is
            // non-empty. The subclass's own ManufactureInstance is invoked with a single false
            // argument, and a result that is not a FileExtensionDictionary becomes null and
            // triggers the exception below.
            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                instance = subClassType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,new object[] { false } ) as FileExtensionDictionary;
                if (instance == null) {
                }
            }
            else {
                // Ignore-case comparison makes ".TXT" and ".txt" the same key.
                instance = new FileExtensionDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            }
            if(instance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class FileExtensionDictionary");
            }
            // Reset runs on both creation paths before the array view is attached.
            instance.Reset();
            AomArray<FileExtension> array = AomArray<FileExtension>.ManufactureInstance(true);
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
                return  "AM.FileExtensionDictionary";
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
        /// Example: with an empty map and counter 1, this returns "New Ext(1)" and leaves the
        /// counter at 2. If "New Ext(1)" were taken, the loop asks AomMapNamingServiceString.Next
        /// for another candidate and adds one to the counter per collision. The final increment
        /// always runs, so the next call starts past the returned number.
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
